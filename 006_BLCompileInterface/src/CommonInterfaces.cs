using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface
{
    /// <summary>
    /// Layout modifier descriptor
    /// </summary>
    public class CPLayoutModifierDescriptor
    {
        /// <summary>
        /// Value is untyped, so its runtime type must suit the property that PropertyName names.
        /// </summary>
        public string PropertyName { get; set; }
        public object Value { get; set; }
    }
}

namespace BL.Compile.Interface
{
    using System;
    using System.ServiceModel.Description;

    /// <summary>
    /// The CPStructure resolver to correct correct set type! 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class CPLayoutSettingModifierAttribute : VersioningAttribute
    {
        /// <summary>
        /// Keyed by block name. The two-argument form leaves it empty.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return blockName;
            }
        }
        private readonly string blockName = string.Empty;

        /// <summary>
        /// ctor for default implementation of CPStructureResolver
        /// </summary>
        public CPLayoutSettingModifierAttribute(ProductFamily family, string supportVersion) : base(supportVersion, family)
        {
        }

        public CPLayoutSettingModifierAttribute(string blkName, ProductFamily family, string supportVersion) : this(family, supportVersion)
        {
            blockName = blkName;
        }
    }
}

namespace BL.Compile.Interface
{
    /// <summary>
    /// wrap block type and index to identify this record or list entry
    /// </summary>
    public class CPRecordDescriptor
    {
        /// <summary>
        /// Identifies one record or list entry by block type and indices. Both indices default to 0
        /// and are not range-checked here.
        /// </summary>
        public ICPBlockType BlockType { get; set; }
        public bool IsListEntry { get; set; }
        public int RecIndex { get; set; }
        public int EntryIndex { get; set; }
    }
}
