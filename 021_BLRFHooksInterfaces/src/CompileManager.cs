using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using BL.Compile.Interface;
using BL.Core.Interface;


namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// A class to manage Compiler Logic.
    /// </summary>
    public abstract class CompileManager : IRFHandler
    {
        /// <summary>
        /// Set once in the constructor and used by GetValueChoiceMap; a null factory would only
        /// fail when that lookup runs.
        /// </summary>
        private readonly IRFHandlerFactory _rfHandlerFactory;
        /// <summary>
        /// Unlike the factory, this is set after construction through SetRepositoryManager and can
        /// be replaced at any time.
        /// </summary>
        private RepositoryManager _repositoryManager;

        /// <summary>
        /// Each family sets the PAC type here; it selects which const manager supplies the
        /// assemblies for choice lookup.
        /// </summary>
        protected abstract PACType pacType { get; }

        /// <summary>
        /// Constructor of CompileManger.
        /// </summary>
        /// <param name="rfHandlerFactory"></param>
        public CompileManager(IRFHandlerFactory rfHandlerFactory)
        {
            _rfHandlerFactory = rfHandlerFactory;
        }

        /// <summary>
        /// to indicate if this plarform is big endian.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public abstract bool IsBigEndian(ProductFamily productFamily);

        /// <summary>
        /// to indicate if this product(support for this family of radios) does checksum.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public abstract bool ChecksumValidation(ProductFamily productFamily);

        /// <summary>
        /// Get the partition value for the input partition name.  The value returned here is used -in- the bins
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="partName"></param>
        /// <returns></returns>
        public abstract int GetPartitionValueByName(ProductFamily productFamily, string partName);

        /// <summary>
        /// Gets partition string by provided value from bins and product family
        /// </summary>
        /// <returns>Partition string name for the given value</returns>
        public abstract int GetPartitionNameByValue(ProductFamily productFamily, int partValue);

        /// <summary>
        /// Gets the CPLayout standard of the product family.
        /// </summary>
        public abstract int GetCPLayoutStdByProductFamilty(ProductFamily productFamily);

        /// <summary>
        /// Gets the name of the model number field of the product family.
        /// </summary>
        public abstract string GetModelNumberFieldName(ProductFamily productFamily);

        /// <summary>
        /// Gets the mapped CPLayout by product family.
        /// </summary>
        public virtual string GetMappedCPLayoutByProductFamily(ProductFamily productFamily)
        {
            // By default the mapped layout name is the enum name of the product family.
            return productFamily.ToString();
        }

        /// <summary>
        /// An empty list by default means no fields are editable.
        /// </summary>
        public virtual List<string> GetEditableFieldList(ProductFamily productFamily)
        {
            return new List<string>();
        }

        /// <summary>
        /// By default every partition is treated as having the indicator.
        /// </summary>
        public virtual bool ContainIshIndicatorByPartition(ProductFamily productFamily, string partName)
        {
            return true;
        }

        /// <summary>
        /// Layouts are not filtered by MVO unless a family overrides this.
        /// </summary>
        public virtual bool NeedFilterCPLayoutByMVO(ProductFamily productFamily)
        {
            return false;
        }

        /// <summary>
        /// When this returns false, SpecialHandlingOnCompileResult is presumably skipped; it does
        /// nothing by default anyway.
        /// </summary>
        public virtual bool RequireSpecialHandlingOnCompileResult(ProductFamily productFamily)
        {
            return false;
        }

        public virtual  void SpecialHandlingOnCompileResult(ProductFamily productFamily, PbaObject pba, Dictionary<int, System.IO.MemoryStream> compileResult)
        {
           // Do nothing.
        }

        /// <summary>
        /// Get the MapVersionObject object that will be used as hash Key in IdSearchTableManager
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="pba"></param>
        /// <param name="service"></param>
        /// <param name="devInfo"></param>
        /// <returns>MVOEntry object created from PBA</returns>
        public abstract MVOEntry BuildMVOEntryFromPBA(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo);

        /// <summary>
        /// Null means the family cannot build an MVO entry from a CP document.
        /// </summary>
        public virtual MVOEntry BuildMVOEntryFromCPDocument(ICPDocument doc, ICallbackService service)
        {
            return null;
        }

        /// <summary>
        /// Some product will accept same cp/mvo on different radio due to fw is unique on market, e.g APX
        /// This should be overrided to process these secial products
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="mvoEntry"></param>
        public abstract void ProcessAppLicense(ProductFamily productFamily, MVOEntry mvoEntry);

        /// <summary>
        /// Fixup handling before unpacking.
        /// </summary>
        public abstract void PreUnpackFixupHandling(IBLDocument doc, ICallbackService service);

        /// <param name="context">CPWriterContext</param>
        public virtual ICPWriter CreateCPWriter(ProductFamily productFamily, BL.Compile.Interface.DataContract.CPWriterContext context)
        {
            // By default there is no writer, so callers get null unless overridden.
            return null;
        }

        /// <summary>
        /// The pba and block parameters pass through unchanged by default.
        /// </summary>
        public virtual PbaObject PBAData_Fixup_BeforeUnpacking(ProductFamily productFamily, PbaObject pba, Dictionary<int, BlockParamData> dictBlkParam)
        {
            //Do nothing.
            return pba;
        }
        /// <summary>
        /// This method is used to get the code plug security version string.
        /// </summary>
        /// <param name="productFamily">Product Family</param>
        /// <param name="pba">Current PBA Object</param>
        /// <param name="devInfo">DeviceInfo</param>
        /// <param name="service">ICallbackService</param>
        public virtual string GetSecurityPartitionVersion(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo, ICallbackService service)
        {
            // By default the security version is the codeplug CP version; this throws if pba or
            // its CodeplugData is null.
            return pba.CodeplugData.CPVersion;
        }

        public virtual PbaObject PBAData_Fixup_AfterCompile(ProductFamily productFamily, string version, PbaObject pba)
        {
            //Do nothing.
            return pba;
        }

        /// <summary>
        /// By default the block type check returns false for every list.
        /// </summary>
        public virtual bool ValidateCodeplugBlockType(ProductFamily productFamily, List<int> blockTypeList, PbaObject pba, ICallbackService service)
        {
            //Do nothing.
            return false;
        }

        /// <summary>
        /// Check if a legacy version of cp(company/customer version) is supported for decompile/reader.
        /// </summary>
        public abstract bool IsSupportedCPVersionForDecompile(ProductFamily productFamily, string CPVersion, ICallbackService service);

        /// <summary>
        /// Check if a legacy version of cp(company/customer version) is supported for compile/writer.
        /// </summary>
        public abstract bool IsSupportedCPVersionForCompile(ProductFamily productFamily, string CPVersion, ICallbackService service);

        /// <summary>
        /// Check if a legacy version of cp(company/customer version) is without corresponding CPLayout file.
        /// </summary>
        public abstract bool IsSupportedLegacyCPVersionWoLayout(ProductFamily productFamily, string CPVersion, ICallbackService service);

        /// <summary>
        /// Families must supply the CP version format and the dynamic size.
        /// </summary>
        public abstract string FormatCPVersionStrInPBA(ProductFamily productFamily, string ver);

        public abstract int GetDynamicSize(ProductFamily productFamily, string version, PbaObject pba);
        /// <summary>
        /// Override this method will return the map of PartitionType to array position, which converts Index provided by relative partition type to the array position in the pba payload.
        /// </summary>
        /// <param name="productFamily">The product family.</param>
        /// <returns>
        /// The map of PartitionType to array position, which converts Index provided by relative partition type to the array position in the pba payload.
        /// </returns>
        protected abstract Dictionary<PartitionType, int> GetPartitionMap(ProductFamily productFamily);

        /// <summary>
        /// gets the declaring class namespace prefix, needed for dynamic instantiation of loading associated classes.
        /// </summary>
        public abstract string ConstNamespacePrefix { get; }

        /// <summary>
        /// Gets the value choice map.
        /// </summary>
        /// <param name="choicesMapName">Name of the choices map.</param>
        /// <returns></returns>
        public virtual List<KeyValuePair<int, ValueChoiceInfo>>
        GetValueChoiceMap(string choicesMapName)
        {
            // Choice-map types are looked up in the assemblies that the const manager for this
            // class's pacType provides, so pacType must be valid by the time this runs.
            List<System.Reflection.Assembly> assemblies =
                _rfHandlerFactory.GetConstManager(pacType).GetAssemblies();

            Type cType = null;
            // Assemblies are searched in list order and the first match wins, so a type name found
            // in two assemblies comes from the earlier one.
            foreach (Assembly assembly in assemblies)
            {
                // The full type name is the prefix joined straight to the map name with nothing
                // added, so ConstNamespacePrefix has to end in its own separator; for example, the
                // prefix "A.B." with the map name "C" gives "A.B.C".
                cType = assembly.GetType(ConstNamespacePrefix + choicesMapName);
                if (cType != null) break;
            }

            // An unknown map name throws rather than returning an empty list.
            if (cType == null) throw new ArgumentNullException("choicesMapName",
                String.Format(CultureInfo.InvariantCulture,"cannotfind choicesMapName: {0}",choicesMapName));

                List<KeyValuePair<int, ValueChoiceInfo>> choices =
                                        new List<KeyValuePair<int, ValueChoiceInfo>>();

                // Only public static fields count as choices. Each one must hold a
                // KeyValuePair<string, int?>, or the cast throws InvalidCastException. Field order
                // follows reflection, which is not guaranteed.
                foreach (FieldInfo fi in cType.GetFields(BindingFlags.Static | BindingFlags.Public))
                {
                    // The pair's key becomes the display name, and every choice starts out
                    // visible.
                    ValueChoiceInfo vc =
                        new ValueChoiceInfo
                        {
                            Name = ((KeyValuePair<string, int?>)fi.GetValue(null)).Key, 
                            Visibility = true
                        };

                    // The nullable value is boxed; a null value gives a null object, which the
                    // next line rejects.
                    object lov = ((KeyValuePair<string, int?>)fi.GetValue(null)).Value;
                    // A field with no integer value stops the whole map from loading, and the
                    // exception names the map, not the field.
                    if (lov == null) throw new ArgumentNullException("choicesMapName",
                                                String.Format(CultureInfo.InvariantCulture, "invalid lov for {0}", choicesMapName));

                    // The integer value is the list key. Duplicate values are kept, because this
                    // is a list and not a dictionary.
                    choices.Add(new KeyValuePair<int, ValueChoiceInfo>((int)Convert.ChangeType(lov, typeof(int), CultureInfo.InvariantCulture), vc));
                }

                return choices;
            }

        /// <summary>
        /// Each manager reports a fixed name that families may override.
        /// </summary>
        public virtual string Name
        {
            get { return "CompileManager"; }
        }

        public void SetRepositoryManager(RepositoryManager repositoryManager)
        {
            _repositoryManager = repositoryManager;
        }
    }
}
