using System.Collections.Generic;
using System.Xml.Serialization;
using BL.Compile.Core.Ish;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Data
{
    /// <summary>
    /// The codeplug layout of one product family and version: its partitions in order.
    /// </summary>
    public class CPLayout
    {
        public List<CPLPartition> PartitionList { get; set; } = new List<CPLPartition>();

        public void AddPartition(CPLPartition partition)
        {
            PartitionList.Add(partition);
        }
    }

    /// <summary>
    /// One partition of the layout, as a repository manager holds it (one XML resource each,
    /// listed under MetaDataType.CPLayout). ProductLine is a mask of the families it serves.
    /// </summary>
    public class CPLPartition
    {
        public ProductFamily ProductLine { get; set; }

        public PartitionType Type { get; set; }

        public AccessRights AccessRight { get; set; }

        public List<CPLBlock> CPLBlockList { get; set; } = new List<CPLBlock>();
    }

    /// <summary>
    /// A block (ISH item) of a partition: one parameter set per version or model group, and the
    /// fields of its data area (and of its list header, for a list block).
    /// </summary>
    public class CPLBlock
    {
        public string Name { get; set; }

        public List<CPLBlockParameter> CPBlkParamList { get; set; } = new List<CPLBlockParameter>();

        public List<CPLField> CPLFieldList { get; set; } = new List<CPLField>();

        public List<CPLField> CPLHeaderFieldList { get; set; } = new List<CPLField>();
    }

    /// <summary>
    /// The parameters of a block for the versions in Version (one version or a range) and the
    /// model groups in ExistInModels ("ALL" or a comma separated list). Sizes are in bytes.
    /// </summary>
    [XmlInclude(typeof(CPLCompositeBlock))]
    [XmlInclude(typeof(CPLListBlock))]
    public abstract class CPLBlockParameter
    {
        public string Version { get; set; }

        public string ExistInModels { get; set; } = "ALL";

        public int IshType { get; set; }

        public int BlockSize { get; set; }

        public int MinBlockNum { get; set; }

        public int MaxBlockNum { get; set; }

        public int StartID { get; set; }

        /// <summary>
        /// The size that a radio expects in the length word of this block; 0 when the block needs
        /// no such fix-up before unpacking.
        /// </summary>
        public int LEDSize { get; set; }
    }

    /// <summary>
    /// A block packed as one composite item.
    /// </summary>
    public class CPLCompositeBlock : CPLBlockParameter
    {
    }

    /// <summary>
    /// A block packed as a list: a header item and listlets holding the entries.
    /// </summary>
    public class CPLListBlock : CPLBlockParameter
    {
        public string ListHeaderName { get; set; }

        public int ListHeaderType { get; set; }

        public string ListLetName { get; set; }

        public int ListLetType { get; set; }

        public int ListCapacity { get; set; }

        public int HeaderCapacity { get; set; }

        public int ListletCapacity { get; set; }

        public int headerDataAreaSize { get; set; }

        public int listEntrySize { get; set; }

        public bool allowEmptyList { get; set; }
    }
}
