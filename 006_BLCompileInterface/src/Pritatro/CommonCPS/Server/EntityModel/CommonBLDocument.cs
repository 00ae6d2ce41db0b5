using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Outputs of one PBA import. Every member is set on its own, and unset ones stay null, false
    /// or default.
    /// </summary>
    public class ResultOfImportPBA
    {
        /// <summary>
        /// rest radio options on Front-End
        /// </summary>
        public KeyValuePair<Radio, Codeplug> EMRadio { get; set; }

        /// <summary>
        ///     Value this field if we want to open @Pritatro.CommonCPS.Server.EntityModel.Configuration from .fixpba
        /// </summary>
        public Configuration ConfigColumn { get; set; }

        /// <summary>
        /// Whether have invalid fields or not
        /// </summary>
        public bool HasInvalidFields { get; set; }

        /// <summary>
        /// The repeated times for the same option. Some of them should can be repeated!
        /// </summary>
        public Dictionary<int, int> OptionCount { get; set; }

        /// <summary>
        /// For BL Convertor!
        /// </summary>
        public BL.Core.Interface.IBLDocument UnpackedDoc { get; set; }
    }
}

namespace BL.Compile.Interface
{
    using System.Collections.Generic;
    /// <summary>
    /// wrapping index to IRecord, as record can't provide it's index directly.
    /// </summary>
    public class BLRecordDescriptor
    {
        /// <summary>
        /// Recset plus Index picks out one record, because an IRecord cannot report its own
        /// position.
        /// </summary>
        public BL.Core.Interface.IRecSet Recset { get; set; }
        /// <summary>
        /// the path in rs, use '/' as path seperator
        /// </summary>
        public string RecsetPath { get; set; }
        /// <summary>
        /// Position of the record inside Recset. It is not checked against the recset size here.
        /// </summary>
        public int Index { get; set; }
    }
}

namespace BL.Compile.Interface
{
    using BL.Core.Interface;
    using Pritatro.Common.Communication.Pba;
    using Pritatro.CommonCPS.Server.EntityModel;
    using System;
    using System.Linq;

    /// <summary>
    /// Name sufix rule
    /// 1. the BLOperationLogic_XXXX type can be executed when invoke IDevice.GetAllOperationLogics(...,true)
    /// 2. the CPOperationLogic_XXXX type can be executed when invoke IDevice.GetAllOperationLogics(...,false)
    /// 3. the LifecycleLogic_XXX type can be executed when invoke the method whose relfect name is LifecycleLogic_XXX 
    /// </summary>
    public enum OperationLogicType
    {
        /// <summary>
        /// Renaming a member changes OperationLogicAttribute.Identifier and the names
        /// RequireAttachReferSet tests, since both come from ToString(). CompileValidator has none
        /// of the three prefixes named in the rule above.
        /// </summary>
        CompileValidator = 0,
        BLOperationLogic_Packing = 1,
        CPOperationLogic_Packing = 2,
        BLOperationLogic_Unpacking = 3,
        CPOperationLogic_Unpacking = 4,
        BLOperationLogic_XMLExporting = 5,
        CPOperationLogic_XMLExporting = 6,
        BLOperationLogic_XMLImporting = 7,
        CPOperationLogic_XMLImporting = 8,
        BLOperationLogic_LegacyXMLImporting = 9,
        BLOperationLogic_PrepackingForSave = 10,
        CPOperationLogic_PrepackingForSave = 11,
        BLOperationLogic_PrepublishedPacking = 12,
        CPOperationLogic_PrepublishedPacking = 13,
        LifecycleLogic_CheckOut = 14,
        LifecycleLogic_SavedAs = 15,
        LifecycleLogic_Upgrade = 16,
        LifecycleLogic_InitialLoaded = 17,
        LifecycleLogic_LoadLatestFamily = 18,
        LifecycleLogic_ReadFromDevice = 19,
        BLOperationLogic_SpellCheck = 20,
        BLOperationLogic_Define = 21,
        BLOperationLogic_Creating = 22,
        BLOperationLogic_BeforeUnpacking = 23,
        BLOperationLogic_AddRecsetFloors = 24,
        BLOperationLogic_BaseFreqRfRecSetUpdated = 25,
        BLOperationLogic_RemoveRecsetFloors = 26,
        BLOperationLogic_AfterSpellCheck = 27,
        LifecycleLogic_ReferSetChanged = 28,
        LifecycleLogic_StartUploadingToCloud = 29,
        LifecycleLogic_StopUploadingToCloud = 30,
        LifecycleLogic_Created = 31,
        BLOperationLogic_CreateCP = 32,
        LifecycleLogic_Upgrade_For_NC = 33,
        LifecycleLogic_RemoveFromServer = 34,
        LifecycleLogic_AddToServer =35,
        // Names the compile service and its fix-up service use for the steps above.
        Packing = BLOperationLogic_Packing,
        Unpacking = BLOperationLogic_Unpacking,
        PreUnpacking = BLOperationLogic_BeforeUnpacking,
        FIXUP_PACKING = CPOperationLogic_Packing,
        FIXUP_UNPACKING = CPOperationLogic_Unpacking,
        // ... and the names the families' compile logic tags its fix-ups with.
        Validate = CompileValidator,
        RADIO_PACKING = BLOperationLogic_Packing,
        RADIO_AFTER_SC = BLOperationLogic_AfterSpellCheck,
        UnPack = CPOperationLogic_Unpacking,
        AfterUnpacking = CPOperationLogic_Unpacking,
        // BL logics run after packing; nothing shows a number, so they follow in order.
        PackingAfter = 36,
        // The operations a compile is started from, as the fix-up service tells them apart.
        CompileClick = 37,
        CompileBLCompile = 38,
        AutoCompile = 39,
        AutoCompileExportCalibration = 40,
        ZipExcuteCompileScript = 41,
        ZipCalibDoc = 42,
        BatchCompileScript = 43
    }

    /// <summary>
    /// An operation logic, which called after spell check!
    /// here, we will execute a lot of IBLDocument operation methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class OperationLogicAttribute : VersioningAttribute
    {
        /// <summary>
        /// Exact type equality, not assignability, so a derived interface or a concrete document
        /// type returns false. BL logics accept only IBLDocument and CP logics only ICPDocument.
        /// </summary>
        public bool IsTheRightDocument(Type DOCType)
        {
            if (_isForBLDocument && DOCType == typeof(BL.Core.Interface.IBLDocument))
            {
                return true;
            }

            if (!_isForBLDocument && DOCType == typeof(ICPDocument))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The key is the enum member name, e.g. "BLOperationLogic_Packing". The BL/CP flag and
        /// Order are not part of it.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return _opeartionType.ToString();
            }
        }

        /// <summary>
        /// Execute logics by order, from low to high, default is 0.
        /// </summary>
        public int Order { get; private set; } = 0;

        /// <summary>
        /// These defaults apply only to the parameterless constructor: a compile validator for BL
        /// documents.
        /// </summary>
        private readonly OperationLogicType _opeartionType = OperationLogicType.CompileValidator;
        private readonly bool _isForBLDocument = true;

        /// <summary>
        /// Parameterless form: empty version, product family value 0, CompileValidator, BL
        /// document, order 0.
        /// </summary>
        public OperationLogicAttribute() : base("", 0){}
        /// <summary>
        /// ver and proF go to the versioning base. isForBLDocument decides which document type
        /// IsTheRightDocument accepts.
        /// </summary>
        public OperationLogicAttribute(OperationLogicType type, bool isForBLDocument, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily proF, string ver = "", int order=0)
            : base(ver, proF)
        {
            Order = order;
            _opeartionType = type;
            _isForBLDocument = isForBLDocument;
        }

        /// <summary>
        /// This method return if this logic type need refer-set to work
        /// </summary>
        public static bool RequireAttachReferSet(string name) => requiredReferSetType.Contains(name);

        /// <summary>
        /// Matched by name against Identifier strings. Enumerable.Contains on strings is ordinal
        /// and case-sensitive. Only these four BL logics report that they need a refer-set.
        /// </summary>
        private static readonly string[] requiredReferSetType = new string[]
        {
            OperationLogicType.BLOperationLogic_AfterSpellCheck.ToString(),
            OperationLogicType.BLOperationLogic_Packing.ToString(),
            OperationLogicType.BLOperationLogic_Unpacking.ToString(),
            OperationLogicType.BLOperationLogic_BeforeUnpacking.ToString()
        };
    }
}

namespace BL.Compile.Interface
{
    using System;
    using BL.Core.Interface;
    using System.Runtime.Serialization;

    /// <summary>
    /// An operation logic, which called after spell check!
    /// here, we will execute a lot of IBLDocument operation methods.
    /// </summary>
    [DataContract(IsReference = true), AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class UpdatedTopSetAttribute : Attribute
    {
        /// <summary>
        /// SetName is the only state. As a DataMember it is kept by data-contract serialization,
        /// and IsReference = true keeps one identity for an instance that appears more than once in
        /// a graph.
        /// </summary>
        public UpdatedTopSetAttribute(string setName)
        {
            this.SetName = setName;
        }

        [DataMember]
        public string SetName { get; set; }
    }
}


namespace BL.Compile.Interface
{
    using System;
    using System.Runtime.Serialization;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// The attribute to indicate the EntityModel's version, which require all classes using this attribute to declare the version
    /// the class which has no this attribute , will be regarded as the default implementation!
    /// </summary>
    public abstract class VersioningAttribute : Attribute
    {
        /// <summary>
        /// Every derived attribute passes its version and product family here. The setters are
        /// public, so named attribute arguments can change them after construction.
        /// </summary>
        public VersioningAttribute(string ver, ProductFamily prodF)
        {
            Version = ver;
            ProductFamily = prodF;
        }

        public String Version { get;  set; }

        public ProductFamily ProductFamily { get; set; }

        /// <summary>
        /// Each subclass picks which value serves as its key: a block name, a set name or an enum
        /// name. A name the constructor leaves unset gives an empty string or null.
        /// </summary>
        public abstract String Identifier { get; }
    }
}


namespace BL.Compile.Interface
{
    using System;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class BLRecsetResolverAttribute : VersioningAttribute
    {
        /// <summary>
        /// Opaque sentinel used as a block name. Change it only together with every place that
        /// compares against it.
        /// </summary>
        public const string DEFAULT_RESOLVER
            = "DEFAULT_BLRECSET_RESOLVER_3432343222234098080123092139283017769803909";

        /// <summary>
        /// This is BlockName, which is empty when the two-argument constructor is used.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.BlockName;
            }
        }

        /// <summary>
        /// the block name attached to this class. For CP set, we use block type to indentify.
        /// </summary>
        public string BlockName { get; } = string.Empty;

        /// <summary>
        /// indicate whether this is BL structure or CP structure recordset resolver
        /// </summary>
        public bool IsCPRecordResolver { get; } = true;

        /// <summary>
        /// ctor for default implementation of CPStructureResolver
        /// </summary>
        public BLRecsetResolverAttribute(ProductFamily proF, string version = "") : base(version, proF) { }

        /// <summary>
        /// The full form sets BlockName (the Identifier) and whether CP or BL records are resolved.
        /// The short form leaves the name empty and IsCPRecordResolver true.
        /// </summary>
        public BLRecsetResolverAttribute(
            string blockName,
            bool cpRecord,
            ProductFamily proF, 
            string version = ""):this(proF, version)
        {
            this.BlockName = blockName;
            IsCPRecordResolver = cpRecord;
        }
    }
}

namespace BL.Compile.Interface
{
    using System;

    /// <summary>
    /// This class provides a way to correct CPStructure CPVersion defect.<para/>
    /// In CP1.7, SetType would be problematic.<para/>
    /// Some EmbeddedSet has different SetType from SubSet.<para/>
    /// In EntityModel InitStructure could solve the problem.<para/>
    /// but to fix the defect both in MDL and EquipmentType, a lot of things need to do.<para/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class BLRelationshipClassifierAttribute : VersioningAttribute
    {
        /// <summary>
        /// Keyed by SetName, which is empty for the two-argument form.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.SetName;
            }
        }

        public string SetName { get; } = string.Empty;

        /// <summary>
        /// CP required field values!
        /// </summary>
        public bool IsCPRecord { get; } = true;

        public BLRelationshipClassifierAttribute(
                Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily proF,
                string version = "") : base(version, proF)
        {
        }

        /// <summary>
        /// The blockName argument is stored as SetName and so becomes the Identifier. The short
        /// form leaves it empty and IsCPRecord true.
        /// </summary>
        public BLRelationshipClassifierAttribute(
            string blockName,
            bool isCPRecord,
            Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily proF,
            string version = ""):this(proF, version)
        {
            this.SetName = blockName;
            IsCPRecord = isCPRecord;
        }
    }
}


namespace BL.Compile.Interface
{
    using System;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// The CPStructure resolver to initialize correct set type! 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class CPStructureClassifierAttribute : VersioningAttribute
    {
        /// <summary>
        /// Keyed by SetName, which is empty for the two-argument form.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.SetName;
            }
        }

        public string SetName { get; } = string.Empty;

        public CPStructureClassifierAttribute(
            ProductFamily proF,
            string version = "") : base(version, proF)
        {
        }

        /// <summary>
        /// setName becomes the Identifier. Nothing checks that it is non-empty.
        /// </summary>
        public CPStructureClassifierAttribute(string setName,ProductFamily proF,string version = "") : this(proF, version)
        {
            SetName = setName;
        }
    }
}

namespace BL.Compile.Interface
{
    using System;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// The CPStructure resolver to correct correct set type! 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class CPStructureResolverAttribute : VersioningAttribute
    {
        /// <summary>
        /// Opaque sentinel set names. Keep the two distinct from each other and from any real set
        /// name.
        /// </summary>
        public const string DEFAULT_RESOLVER
            = "DEFAULT_CPBLOCKTYPE_RESOLVER_3432343222234098080123092139283017769803909";
        public const string DEFAULT_EMBEDDEDSET_RESOLVER
            = "DEFAULT_CPBLOCKTYPE_RESOLVER_534534534567889087877676555434343556677776";
        public override string Identifier
        {
            get
            {
                return this.SetName;
            }
        }

        public string SetName { get; } = string.Empty;

        public CPStructureResolverAttribute(
            ProductFamily proF,
            string version = "") : base(version, proF)
        {
        }
        

        /// <summary>
        /// setName becomes the Identifier. The two-argument form leaves it empty.
        /// </summary>
        public CPStructureResolverAttribute(string setName,ProductFamily proF, string version = ""): this(proF, version)
        {
            this.SetName = setName;
        }
    }
}

namespace BL.Compile.Interface
{
    using System;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    /// <summary>
    /// The attribute to print CP write field,
    /// Sub packing operation logics decide to print what - which field for CP block
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class CPValueConverterAttribute : VersioningAttribute
    {
        public string AttachedBlockName { get; set; }
        public string AttachedFieldName { get; set; }

        /// <summary>
        /// Keyed by block name alone. AttachedFieldName is not part of the key, so converters for
        /// two fields of one block share the same Identifier.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.AttachedBlockName;
            }
        }

        /// <summary>
        /// Leaves both names null, so Identifier is null.
        /// </summary>
        public CPValueConverterAttribute(ProductFamily proF, string ver) : base(ver, proF)
        {
           
        }

        public CPValueConverterAttribute(
            string blockName,
            string fieldName,
            ProductFamily proF, string ver) : this(proF, ver)
        {
            this.AttachedBlockName = blockName;
            this.AttachedFieldName = fieldName;
            this.Version = ver;
        }
    }
}



namespace BL.Compile.Interface
{
    using System;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    /// <summary>
    /// The attribute to pack BL field value!
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class BLValueConverterAttribute : VersioningAttribute
    {
        public string AttachedSetName { get; set; }
        public string AttachedFieldName { get; set; }
        public static readonly string GENERAL_CONVERTER_FOR_INTERNAL_FIELD = "GENERAL_CONVERTER_FOR_INTERNAL_FIELD";
        public static readonly string ALLVERSIONS = "ALLVERSIONS";

        /// <summary>
        /// Keyed by set name alone. The field name is not included.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return this.AttachedSetName;
            }
        }

        /// <summary>
        /// Both default to true. Setting either as a named attribute argument turns the converter
        /// off for that side.
        /// </summary>
        public Boolean EnabledInRM = true;
        public Boolean EnabledInCPS = true;

        /// <summary>
        /// Short form: AttachedSetName stays null, so Identifier is null, and AttachedFieldName is
        /// set to the general internal-field marker.
        /// </summary>
        public BLValueConverterAttribute(ProductFamily productFamily, string ver) : base(ver, productFamily)
        {
            AttachedFieldName = GENERAL_CONVERTER_FOR_INTERNAL_FIELD;
        }

        public BLValueConverterAttribute(string setName, string fieldName, ProductFamily productFamily, string ver = "") : this(productFamily, ver)
        {
            AttachedSetName = setName;
            AttachedFieldName = fieldName;
            Version = ver;
            ProductFamily = productFamily;
        }
    }
}
