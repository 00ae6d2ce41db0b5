using BL.Compile.Core.Definitions;
using BL.Compile.Definitions.CPElement;
using BL.Compile.Definitions.Interface;
using BL.Compile.Definitions.RFHandler;
using BL.Compile.Interface;
using BL.Compile.Service.Callback;
using BL.Compile.Service.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using System.Collections.Generic;

namespace BL.Compile.Service
{
    /// <summary>
    /// Provide data was read from context for other class. Can't get value on warning, error or info event.
    /// </summary>
    public class CompileContext : ICompileContext
    {
        /// <summary>
        /// Gets the RF handler service.
        /// </summary>
        /// <value>The RF handler service.</value>
        public IRFHandlerService RFHandlerService { get; private set; }

        /// <summary>
        /// Gets the callback service.
        /// </summary>
        /// <value>The callback service.</value>
        public ICallbackService CallbackService { get; private set; }

        /// <summary>
        /// Indicate compile activity type
        /// </summary>
        /// <value>1 for Packing 0 for Unpacking</value>
        public CompileActivity CompileActivity { get; set; }

        /// <summary>
        /// built-in Codeplug version
        /// </summary>
        /// <value>version string (currently available XXXR01.01)</value>
        public string CPLayoutVersion { get; set; }

        /// <summary>
        /// built-in Security partition version
        /// </summary>
        /// <value>version string (currently available SECR01.01)</value>
        public string SecurityPartitionVersion { get; set; }

        /// <summary>
        /// Gets a value indicating whether [check field existence].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [check field existence]; otherwise, <c>false</c>.
        /// </value>
        public bool CheckFieldExistence { get; }


        /// <summary>
        /// Specifies Product Family
        /// </summary>
        /// <value>
        /// The ProductFamily.
        /// </value>
        private ProductFamily productFamily;

        /// <summary>
        /// Gets or sets the product family.
        /// </summary>
        /// <value>The product family.</value>
        public ProductFamily ProductFamily
        {
            get
            {
                return this.productFamily;
            }

            set
            {
                // The field is set before the services are rebuilt because the calls below read
                // it; setting the property again rebuilds all the services and resolver maps.
                this.productFamily = value;

                // Reset Service member on productfamily is set
                RFHandlerService = IRFHandlerServiceFactory.Instance.GetRFHandlerService(this.productFamily);
                CallbackService = new CallbackService(ProductFamily);

                // Reset factory to compile service on productfamily is set
                Callback.ICallbackFactory cbfactory = CallbackFactorySingleton.Instance.GetCallbackFacotry(this.productFamily, CPLayoutVersion);
                DictCPRecordResolver                = cbfactory.GetCPRecordResolverMap(CPLayoutVersion);
                DictCPListEntryResolver             = cbfactory.GetCPListEntryResolverMap(CPLayoutVersion);
                DictCPStructureResolver             = cbfactory.GetBLRecordResolverMap(CPLayoutVersion);
                DictCPStructureClassifier           = cbfactory.GetBLRecordValueResolverMap(CPLayoutVersion);
                DictBLRelationshipFromCPRecordClassifier = cbfactory.GetCPRecordValueResolverMap(CPLayoutVersion);
                DictBLRelationshipFromCPListEntryClassifier = cbfactory.GetCPListEntryValueResolverMap(CPLayoutVersion);
                DictCPLayoutModifiers               = cbfactory.GetCPLayoutModifierMap(CPLayoutVersion);
            }
        }

        /// <summary>
        /// Using a stack to store nested call of Converter
        /// </summary>
        /// <value>The converter callStack.</value>
        public System.Collections.Generic.Stack<IField> ConverterCallStack { get; set; }

        /// <summary>
        /// BLDocument as input.
        /// </summary>
        public IBLDocument InputBLDOC { get; set; }

        /// <summary>
        /// CPDocument as input/output.
        /// </summary>
        public ICPDocument CPDOC { get; set; }

        /// <summary>
        /// PBA as input.
        /// </summary>
        public PbaObject SourcePBA { get; set; }

        /// <summary>
        /// Packed PBA as output.
        /// </summary>
        public PbaObject packedPBA { get; set; }

        /// <summary>
        /// Unpacked BLDocument as output.
        /// </summary>
        public IBLDocument unpackedDOC { get; set; }

        /// <summary>
        /// Gets or sets the MVO entry.
        /// </summary>
        /// <value>The the MVO entry.</value>
        public Pritatro.CommonCPS.Server.EntityModel.MVOEntry MVOEntry { get; set; }

        /// <summary>
        /// Compile Input format
        /// </summary>
        /// <value>
        /// Default : None
        /// </value>
        public CompileFormat CompileFormat { get; set; }

        /// <summary>
        /// Get feature path string for a featurepath setting.
        /// </summary>
        /// <value>
        /// Dictionary which has feature path setting name and list of paths affected by the setting.
        /// </value>
        public Dictionary<string, List<string>> FeaturePathMaps { get; set; }

        /// <summary>
        /// Parameters for Field and its BlockID in Security
        /// </summary>
        /// <value>
        /// Dictionary which has field name and its blockid and value.
        /// </value>
        public Dictionary<string, Compile.Core.FieldHostParam> FieldBlkMap { get; set; }

        /// <summary>
        /// Local Field name to its RecordSet map for CP Record in PBA 
        /// </summary>
        /// <value>
        /// Store RecordSet(s) in BLDocument mapped to CP Field in PBA
        /// </value>
        /// <remarks>
        /// Element: Field Name, RecordSet List
        /// </remarks>
        public Dictionary<string, FindMappedBLRecsetForCPRecord> DictCPRecordResolver { get; set; }

        /// <summary>
        /// Local Field name to its RecordSet map for CP ListEntry in PBA 
        /// </summary>
        /// <value>
        /// Store RecordSet(s) in BLDocument mapped to CP Field in PBA
        /// </value>
        /// <remarks>
        /// Element: Field Name, RecordSet List
        /// </remarks>
        public Dictionary<string, FindMappedBLRecsetForCPListEntry> DictCPListEntryResolver { get; set; }

        /// <summary>
        /// Store CP Structure for recordset used in STRUCTURE relationship.
        /// </summary>
        /// <remarks>
        /// Element: fullname, CPRecord
        /// </remarks>
        public Dictionary<string, FindMappedCPStructureForBLRecord> DictCPStructureResolver { get; set; }

        /// <summary>
        /// Store Check attribute value with customization function for CP-BL RecordSet.
        /// </summary>
        /// <value>
        /// Dictionary for customized action to classify CP Structure if the identifiers in Conflict.
        /// </value>
        /// <remarks>
        /// index by fullname for BLRecordSet like Dev*.BLRecordSet
        /// </remarks>
        public Dictionary<string, ClassifyCPStructureByIdentifiers> DictCPStructureClassifier { get; set; }

        /// <summary>
        /// Store Check attribute value with customization function for BL-CP Field.
        /// </summary>
        /// <value>
        /// Dictionary for OperandValues of BLRelationshipCPRecord children which will be used to classify BLRecordSet instance.
        /// </value>
        /// <remarks>
        /// Key: Parent Name + ChildName indexed for BLRecordSet like Dev* ; Value : Operand Values per OperandConstant 
        /// </remarks>
        public Dictionary<string, BLRelationshipSetupForCPRecord> DictBLRelationshipFromCPRecordClassifier { get; set; }

        /// <summary>
        /// Store Check attribute value with customization function for BL-CP ListEntry.
        /// </summary>
        /// <value>
        /// Dictionary for OperandValues of BLRelationshipCPListEntry children which will be used to classify BLRecordSet instance.
        /// </value>
        /// <remarks>
        /// Key: Parent Name + ChildName indexed for BLRecordSet like Dev* ; Value : Operand Values per OperandConstant 
        /// </remarks>
        public Dictionary<string, BLRelationshipSetupForCPListEntry> DictBLRelationshipFromCPListEntryClassifier { get; set; }

        /// <summary>
        /// Store CPLayoutModfier action for CPLayoutVersion.
        /// </summary>
        /// <value>
        /// Dictionary to store CPLayout modifier for each CP Layout version
        /// </value>
        /// <remarks>
        /// Key: full cus*name indexed for method Obsolete_Modifier; Value : A delegate function
        /// </remarks>
        public Dictionary<string, GetCPLayoutModifier> DictCPLayoutModifiers { get; set; }

        /// <summary>
        /// Store customer field status changed for specified CP layout
        /// </summary>
        /// <value>
        /// Dictionary to store FieldStatus for each field if there are customer field changes
        /// </value>
        /// <remarks>
        /// Key: full cus*name indexed for field; Value : Field status after CP layout upgrade
        /// </remarks>
        public Dictionary<string, FieldStatus> DictFieldStatus { get; set; }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <value>The device information.</value>
        public DeviceInfo DeviceInfo { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileContext"/> class.
        /// </summary>
        /// <param name="inputBLDoc">The input iniput BLdocument.</param>
        /// <param name="sourcePBA">The source PBA.</param>
        /// <param name="compileActivity">The compile activity.</param>
        /// <param name="mvoEntry">The MVO entry.</param>
        internal CompileContext(IBLDocument inputBLDoc, PbaObject sourcePBA, CompileActivity compileActivity, MVOEntry mvoEntry)
            : this(inputBLDoc, sourcePBA, compileActivity, mvoEntry, null)
        {
            // The chained constructor has already run, so Init runs after ProductFamily and the
            // resolver maps are set up.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileContext" /> class.
        /// </summary>
        /// <param name="inputBLDoc">The input BLdocument.</param>
        /// <param name="sourcePBA">The source PBA.</param>
        /// <param name="compileActivity">The compile activity.</param>
        /// <param name="mvoEntry">The MVO entry.</param>
        /// <param name="productFamily">Product Family</param>
        /// <param name="devInfo">device informations</param>
        /// <param name="checkFieldExistence">indicate if to check field existence at unpack.</param>
        internal CompileContext(IBLDocument inputBLDoc, PbaObject sourcePBA, CompileActivity compileActivity, MVOEntry mvoEntry, ProductFamily? productFamily, DeviceInfo devInfo, bool checkFieldExistence)
            : this(inputBLDoc, sourcePBA, compileActivity, mvoEntry, productFamily)
        {
            // DeviceInfo and CheckFieldExistence are get-only, so only this constructor sets them;
            // the others leave null and false.
            Init();

            DeviceInfo = devInfo;

            CheckFieldExistence = checkFieldExistence;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileContext"/> class.
        /// </summary>
        /// <param name="cpDoc">The CP DOC.</param>
        /// <param name="compileActivity">The compile activity.</param>
        internal CompileContext(ICPDocument cpDoc, CompileActivity compileActivity)
        {
            this.CPDOC = cpDoc;
            this.CompileFormat = CompileFormat.None;
            this.CompileActivity = compileActivity;
            // The version is set before ProductFamily because the ProductFamily setter loads the
            // resolver maps by CPLayoutVersion.
            this.CPLayoutVersion = cpDoc.CodeplugVersion;
            this.ProductFamily = cpDoc.ProductFamily;

            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileContext" /> class.
        /// </summary>
        /// <param name="productFamily">Product Family</param>
        /// <param name="pba">The PBA.</param>
        /// <param name="compileActivity">The compile activity.</param>
        /// <param name="mvoEntry">The MVO entry.</param>
        internal CompileContext(ProductFamily productFamily, PbaObject pba, CompileActivity compileActivity, MVOEntry mvoEntry)
            : this(null, pba, compileActivity, mvoEntry, new ProductFamily?(productFamily))
        {
            Init();
        }
        
        private void Init()
        {            
            this.ConverterCallStack = new Stack<IField>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileContext"/> class.
        /// </summary>
        /// <param name="inputBLDoc">The input BLdocument.</param>
        /// <param name="sourcePBA">The source PBA.</param>
        /// <param name="compileActivity">The compile activity.</param>
        /// <param name="mvoEntry">The MVO entry.</param>
        /// <param name="productFamily">Product Family</param>
        private CompileContext(IBLDocument inputBLDoc, PbaObject sourcePBA, CompileActivity compileActivity, MVOEntry mvoEntry, ProductFamily? productFamily)
        {
            this.CompileFormat = CompileFormat.None;
            this.SourcePBA = sourcePBA;
            this.CompileActivity = compileActivity;
            // An empty version is used when there is no input document and the activity is not
            // packing.
            CPLayoutVersion = string.Empty;
            this.MVOEntry = mvoEntry;
            if (inputBLDoc != null)
            {
                CPLayoutVersion = inputBLDoc.CodeplugVersion;
                // This setter call builds the maps with the document's version; an explicit
                // productFamily below causes a second rebuild.
                ProductFamily = inputBLDoc.ProductLine;
                this.InputBLDOC = inputBLDoc;
            }

            if (productFamily.HasValue)
            {
                // An explicit family overrides the document's product line.
                ProductFamily = productFamily.Value;
            }

            // When packing, the version comes from the source PBA, so sourcePBA must not be null
            // here. It is set after ProductFamily, so the resolver maps are rebuilt with it.
            if (compileActivity == CompileActivity.PackCompile)
            {
                CPLayoutVersion = sourcePBA.GetPbaCPVersion();
                if (inputBLDoc != null || productFamily.HasValue)
                {
                    ProductFamily = ProductFamily;
                }
            }

            // The output CP document is created with the final family and version, the same
            // ones used to build the resolver maps.
            this.CPDOC = new CPDocument(ProductFamily, CPLayoutVersion);
        }
    }
}
