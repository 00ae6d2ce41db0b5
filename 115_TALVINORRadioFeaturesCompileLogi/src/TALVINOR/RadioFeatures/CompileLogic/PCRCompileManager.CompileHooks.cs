/*
 * Supplies the PCR-specific answers that the compile pipeline asks of a CompileManager, chosen per
 * product family. It maps partition names to database numbers and back, reports byte order, layout
 * standard and whether an ISH indicator is present, and converts codeplug version strings between
 * compact and dotted forms. BuildMVOEntryFromPBA reads fields from a PBA through ICallbackService
 * and uses GetHOptionValue to decide which hardware options become enabled or free. Around
 * compilation it patches block bytes before unpacking and, for PRSM, after compile, using
 * GetDynamicSize. For CMSM, MNIS and VRC it splits the compile output into tagged provisioning
 * items and stores them in the PBA's file sets. GetDynamicSize needs the block size list from
 * ICompileIntegration and an embedded XML association list that is cached in a static field shared
 * by all instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using BL.Operations.Interface;
using BL.PackageProcessor;
using BL.RFHooksInterfaces;
using BL.Utility;
using CommonUtility;
using DependencyInjectionMainContainer;
using Pritatro.Common.CommonLib;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommonUtil;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.CompileLogic
{
    /// <summary>
    /// Implementation for hook itnerface of FPS compilation
    /// </summary>
    public class PCRCompileManager : CompileManager
    {
        #region private member
        /// <summary>
        /// Resolved from the dependency container in the constructor; only GetDynamicSize uses it,
        /// to fetch the dynamic block size list for a family and version.
        /// </summary>
        private readonly ICompileIntegration _compileIntegration;
        /// <summary>
        /// Static cache of the AsscTypeItem nodes, shared by every instance; it stays null until
        /// GetAsscTypeList first loads the embedded XML successfully.
        /// </summary>
        private static XmlNodeList _asscTypeList = null;

        #region map handling

        /// <summary>
        /// Init PCR Compile map here
        /// </summary>
        private static Dictionary<PartitionType, int> PCRDefaultPartitionMap = new Dictionary<PartitionType, int>();

        /// <summary>
        /// Returned by the ConstNamespacePrefix property.
        /// </summary>
        private const string _constNamespacePrefix = "PCR.RadioFeatures.CompileLogic.Const.";
        /// <summary>
        /// GetAsscTypeList appends "AsscTypeList.xml" to this prefix to form the embedded resource
        /// name.
        /// </summary>
        private const string _SpecialSettingsNamespacePrefix = "PCR.RadioFeatures.CompileLogic.SpecialSettings.";

        internal static List<int> MatrixReapter_FilterList = new List<int>() { 4022, 52 };

        /// <summary>
        /// One record cut from the compile output by RetrieveProvData; FileTag selects the file set
        /// and item name in SpecialHandlingOnCompileResult, and content becomes the item's bytes.
        /// </summary>
        private struct ProvData
        {
            public CPWriter.FileTag FileTag;
            public byte[] content;
        };
        #endregion map handling

        #endregion private member

        public PCRCompileManager(IRFHandlerFactory rfHandlerFactory)
            : base(rfHandlerFactory)
        {
            // Resolved here rather than passed in, so the container must have ICompileIntegration
            // registered before this manager is built.
            _compileIntegration = MainDependencyInjectionContainer.GetInstance<ICompileIntegration>();
        }

        #region CompileManager override functions
        protected override PACType pacType
        {
            // Tells the base CompileManager that this manager handles the PCR package type.
            get { return PACType.PCR; }
        }

        /// <summary>
        /// ITAC reuses the PRSM layout name, so ITAC gives "PRSM"; every other family gives its own
        /// enum name.
        /// </summary>
        public override string GetMappedCPLayoutByProductFamily(ProductFamily productFamily)
        {
            //directly reference to PRSM products
            if (productFamily == ProductFamily.ITAC)
                return ProductFamily.PRSM.ToString();
            return productFamily.ToString();
        }

        public override string Name
        {
            get { return "PCRCompileManager"; }
        }

        /// <summary>
        /// Get Partition Number from database by its partitionName
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="partName">Partition name taken from PBA</param>
        /// <returns>Partition Id in db</returns>
        public override int GetPartitionValueByName(ProductFamily productFamily, string partName)
        {
            // Stays -1 when the name matches none of the cases below, including a null or empty
            // name. REMOTE_MONITOR and CP_COMPANION_DATA have numbers in GetPartitionNameByValue
            // but no case here, so those names also give -1.
            int partValue = -1;
            // These three names map to 128, 129 and 130 for every family; the checks below depend
            // on the family.
            if (IsPartationEqual(partName, PartitionType.CP_DATA))
            {
                partValue = 128;
            }
            else if (IsPartationEqual(partName, PartitionType.CP_CODEPLUG))
            {
                partValue = 129;
            }
            else if (IsPartationEqual(partName, PartitionType.CP_SOFTWARE))
            {
                partValue = 130;
            }
            else
            {
                // UPDATABLE_EDATA gives 135 only for HMSM, PMAG and PVD. For any other family the
                // name keeps -1.
                switch (productFamily)
                {
                    case ProductFamily.HMSM:
                    case ProductFamily.PMAG:
                    case ProductFamily.PVD:
                        if (IsPartationEqual(partName, PartitionType.UPDATABLE_EDATA))
                        {
                            partValue = 135;
                        }
                        break;
                    default:
                        break;
                }

                // CP_BOOTLOADER gives 147 only for PMSM.
                if (productFamily == ProductFamily.PMSM)
                {
                    if (IsPartationEqual(partName, PartitionType.CP_BOOTLOADER))
                    {
                        partValue = 147;
                    }
                }
            }

            return partValue;
        }

        /// <summary>
        /// Get Partition Name from database by its Number
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="partValue">Partition Id in db</param>
        /// <returns>Partition name taken from PBA</returns>
        public override int GetPartitionNameByValue(ProductFamily productFamily, int partValue)
        {
            // The result is the PartitionType value cast to int. NON_CP_DATA is returned for
            // unknown numbers, and for 135 or 147 when the family does not match the forward
            // mapping.
            PartitionType pName = PartitionType.NON_CP_DATA;
            switch (partValue)
            {
                case 128:
                    pName = PartitionType.CP_DATA;
                    break;
                case 129:
                    pName = PartitionType.CP_CODEPLUG;
                    break;
                case 130:
                    pName = PartitionType.CP_SOFTWARE;
                    break;
                case 135:
                    switch (productFamily)
                    {
                        case ProductFamily.HMSM:
                        case ProductFamily.PMAG:
                        case ProductFamily.PVD:
                            pName = PartitionType.UPDATABLE_EDATA;
                            break;
                        default:
                            break;
                    }
                    break;

                // This mirrors GetPartitionValueByName: 147 resolves to CP_BOOTLOADER only for
                // PMSM.
                case 147:
                    if (productFamily == ProductFamily.PMSM)
                    {
                        pName = PartitionType.CP_BOOTLOADER;
                    }
                    break;

                // 148 and 149 resolve for every family, without a family check.
                case 148:
                    pName = PartitionType.REMOTE_MONITOR;
                    break;

                case 149:
                    pName = PartitionType.CP_COMPANION_DATA;
                    break;

                default:
                    break;
            }
            return (int)pName;
        }

        protected override Dictionary<PartitionType, int> GetPartitionMap(ProductFamily productFamily)
        {
            // No partition map is supplied for any family.
            return null;
        }
        #endregion

        /// <summary>
        /// Get Layout Standard for a product family
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public override int GetCPLayoutStdByProductFamilty(ProductFamily productFamily)
        {
            // Layout standards: PMSM is 2, CMSM is 3, MNIS and VRC are 4, and every other family,
            // ITAC included, is 1.
            switch (productFamily)
            {
                case ProductFamily.PMSM:
                    return 2;
                case ProductFamily.CMSM:
                    return 3;
                case ProductFamily.MNIS:
                case ProductFamily.VRC:
                    return 4;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Identify if a product family is big endian 
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public override bool IsBigEndian(ProductFamily productFamily)
        {
            // Only HMSM, PMAG and PVD are little endian. PBAData_Fixup_BeforeUnpacking uses this
            // answer to choose the byte order when it writes the LED size.
            switch (productFamily)
            {
                case ProductFamily.HMSM:
                case ProductFamily.PMAG:
                case ProductFamily.PVD:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Identify if a product family contains ISH indicator byte
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="partName"></param>
        /// <returns></returns>
        public override bool ContainIshIndicatorByPartition(ProductFamily productFamily, string partName)
        {
            // The families listed first report no ISH indicator for any partition.
            switch (productFamily)
            {
                case ProductFamily.PRSM:
                case ProductFamily.ITAC:
                case ProductFamily.HMSM:
                case ProductFamily.PMAG:
                case ProductFamily.PVD:
                    return false;
                default:
                    break;
            }

            // PMSM reports no indicator only for its codeplug and software partitions; for
            // example, PMSM with "CP_DATA" falls through to true, as do all other families.
            if (productFamily == ProductFamily.PMSM)
            {
                if (IsPartationEqual(partName, PartitionType.CP_CODEPLUG) ||
                    IsPartationEqual(partName, PartitionType.CP_SOFTWARE))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Identify the field tag which represents model number
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public override string GetModelNumberFieldName(ProductFamily productFamily)
        {
            // The same field tag is used for every family; BuildMVOEntryFromPBA reads the model
            // number through it.
            return "RS_MODELNUM";        
        }

        /// <summary>
        /// Identify the supported codeplug version for PC compilation
        /// PC compilation will be used while local compiling
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="CPVersion"></param>
        /// <returns></returns>
        public override bool IsSupportedCPVersionForDecompile(ProductFamily productFamily, string CPVersion, ICallbackService service)
        {
           // The PBA version string is normalised to the dotted three-part form first. For
           // example, "0512" becomes "05.12.00" before the service is asked.
           return service.IsSupportedCPVersion(productFamily,Convert2CommonVersion(CPVersion));
        }

        /// <summary>
        /// Identify the supported codeplug version for FPS compilation
        /// FPS compilation will be used while remote compiling
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="CPVersion"></param>
        /// <returns></returns>
        public override bool IsSupportedCPVersionForCompile(ProductFamily productFamily, string CPVersion, ICallbackService service)
        {
            return service.IsSupportedCPVersion(productFamily, Convert2CommonVersion(CPVersion));
        }
       
        public override bool IsSupportedLegacyCPVersionWoLayout(ProductFamily productFamily, string CPVersion, ICallbackService service)
        {
            // Legacy codeplug versions without a layout are reported unsupported for every family.
            return false;
        }

        public override string FormatCPVersionStrInPBA(ProductFamily productFamily, string ver)
        {
            // Removes every dot from the tag-stripped version, so a dotted form such as "05.12.00"
            // comes out as "051200".
            return Convert2PCRCPVersion(ver);
        }

        public override MVOEntry BuildMVOEntryFromPBA(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo)
        {
            var mvoEntry = new PCRMVOEntry
            {
                Productfamily = productFamily,
                Version = new BLVersion(CompileUtility.GetPbaCPVersion(pba))
            };
            var pcrMVOEntry = mvoEntry;
            //productId is not set because of it is a virtual value and play no part in compile.
            pcrMVOEntry.ModelNumber = service.ExtractFieldValueFromPBA(productFamily, pba, GetModelNumberFieldName(productFamily), devInfo)[0].GetFieldValue<string>();
            pcrMVOEntry.TanapaNumber = service.ExtractFieldValueFromPBA(productFamily, pba, "RS_TANAPANUM", devInfo)[0].GetFieldValue<string>();

            var cpVersionString = pba.CodeplugData.CPVersion;
            // FlashSize is set only when devInfo is a PCRDeviceInfo, choosing the 32M or 8M key
            // from Is32MPlatform; otherwise it keeps its default.
            var pcrDevInfo = devInfo as PCRDeviceInfo;

            if (pcrDevInfo != null)
            {
                pcrMVOEntry.FlashSize = pcrDevInfo.Is32MPlatform ? TALVINOR.RadioFeatures.Consts.CS_FLASH_SIZE_Lov.FlashSize_32M.Key : TALVINOR.RadioFeatures.Consts.CS_FLASH_SIZE_Lov.FlashSize_8M.Key;
            }

            // Compact versions get dots every two characters. A 6-character "051200" becomes
            // "05.12.00"; a 7-character string drops its first character, so "R051200" also
            // becomes "05.12.00". Any other undotted length throws, and dotted strings are used as
            // they are.
            if (!cpVersionString.Contains("."))
            {
                if (cpVersionString.Length == 6)
                {
                    cpVersionString = cpVersionString.Substring(0, 2) + "." + cpVersionString.Substring(2, 2) + "." + cpVersionString.Substring(4, 2);

                }
                else if (cpVersionString.Length == 7)
                {
                    cpVersionString = cpVersionString.Substring(1, 2) + "." + cpVersionString.Substring(3, 2) + "." + cpVersionString.Substring(5, 2);
                }
                else
                {
                    throw new Exception("the version may by not right:" + cpVersionString);
                }
            }

            pcrMVOEntry.Version = new BLVersion(cpVersionString);

            //get region
            var pcrRegionValue = service.ExtractFieldValueFromPBA(productFamily, pba, "RS_RGNID", devInfo)[0].GetFieldValue<Byte>();
            var region = PCRRegion.CPSUNPROGMMBLE;
            if (!Enum.TryParse(Convert.ToString(pcrRegionValue, System.Globalization.NumberFormatInfo.InvariantInfo), out region))
            {
                throw new Exception("invalid value for pcrRegion");
            }
            // PCRRegion and RegionName are matched by member name through ToString and Enum.Parse.
            pcrMVOEntry.Region = (RegionName)Enum.Parse(typeof(RegionName), region.ToString());
            // The FPS-enabled options become the starting list; the loop below appends to this
            // same list through optionsFromBit.
            pcrMVOEntry.Options = service.GetFPSEnabledOptions(productFamily,mvoEntry, pba, mvoEntry.Version.ToString(), devInfo);

            List<HOption> options = service.GetAvailableFeatureList(pcrMVOEntry, devInfo);

            var derivedOptionsFieldValueMap = service.GetDerivedOptionsMap(productFamily);
            var optionsFromBit = pcrMVOEntry.Options;
            // Each available feature gets its value from GetHOptionValue and is added only when
            // that value is not CFS_DISABLED. Free features keep IsFree; for the others, IsFree is
            // set to whether the value equals FREE. pcroptionFromBit and pcroptionFromPBA refer to
            // the same object.
            foreach (var optionFromPBA in options)
            {
                var pcroptionFromPBA = optionFromPBA as PCRHOption;
                var value = GetHOptionValue(derivedOptionsFieldValueMap, productFamily, pba, service, devInfo, optionFromPBA);
                if (pcroptionFromPBA.IsFree)
                {
                    if (value != TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Value)
                    {
                        optionsFromBit.Add(pcroptionFromPBA);
                    }
                }
                else
                {
                    if (value != TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Value)
                    {
                        var pcroptionFromBit = optionFromPBA as PCRHOption;
                        pcroptionFromBit.IsFree = value == TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.FREE.Value;
                        optionsFromBit.Add(pcroptionFromPBA);
                    }
                }
                
            }

            // Every tag in CommonConsts.AllAppOptions becomes a bare HOption carrying only its
            // tag; ProcessAppLicense builds the same list.
            List<string> appoptions = CommonConsts.AllAppOptions.ToList();

            List<HOption> appoptionlist = (from op in appoptions
                                           select new HOption()
                                           {
                                               OptionTag = op,
                                           }).ToList();
            pcrMVOEntry.AppOptions = appoptionlist;

            return pcrMVOEntry;
        }

        #region PBADissect
        /// <summary>
        /// * get hOption value for a feature. 
        /// </summary>
        /// <param name="derivedOptions">FieldName - FieldValue pair in Table RpcConfig for a product whose field value can be derived</param>
        /// <param name="productFamily"></param>
        /// <param name="pba"></param>
        /// <param name="service"></param>
        /// <param name="devInfo"></param>
        /// <param name="hO"></param>
        /// <returns></returns>
        private static int? GetHOptionValue(Dictionary<string, string> derivedOptions, ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo, HOption hO)
        {
            // In derivedOptions the keys are derived option tags and the values are their master
            // field names. A tag found as a key is derived, a tag found as a value is a master,
            // and any other tag is read directly from the PBA as a byte.
            var isOptionDerived = derivedOptions.ContainsKey(hO.OptionTag);
            var isOptionAMasterField = derivedOptions.ContainsValue(hO.OptionTag);
            if (isOptionDerived)
            {
                // Passes the master field name mapped to this tag, so the derived value comes from
                // the master field's PBA value.
                return GetDerivedOptionValue(productFamily, pba, service, devInfo, hO.OptionTag, derivedOptions[hO.OptionTag]);
            }
            else if (isOptionAMasterField)
            {
                //This is a master field from which several of the other fields can be derived i.e RS_100KHZ_CHNL_SPACE
                return TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Value;
            }
            else
            {
                //Note:For feature that can only be known from PBA.
                return service.ExtractFieldValueFromPBA(productFamily, pba, hO.OptionTag, devInfo)[0].GetFieldValue<byte>();
            }

        }

        /// <summary>
        /// get the option value when a feature can be derived from another fielf.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="pba"></param>
        /// <param name="service"></param>
        /// <param name="devInfo"></param>
        /// <param name="optionTag"></param>
        /// <param name="masterField"></param>
        /// <returns></returns>
        private static int? GetDerivedOptionValue(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo, string optionTag, string masterField)
        {
            //default - mark as disabled, while deriving
            int? optionValue = TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Value;
            // Any exception while reading the master field or deriving the value is swallowed, and
            // the option is reported as CFS_DISABLED.
            try
            {
            // Only the first value of the master field is used, read as a byte, and the service
            // maps it to the derived option's value.
            var fieldValue = service.ExtractFieldValueFromPBA(productFamily, pba, masterField, devInfo)[0].GetFieldValue<byte>();
            return service.GetDerivedOptionValue(productFamily, optionTag, fieldValue);
            }
            catch (Exception)
            {
                return optionValue;
            }
        }
        #endregion 

        /// <summary>
        /// pcr not support
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public override bool ValidateCodeplugBlockType(ProductFamily productFamily, List<int> blockTypeList, PbaObject pba, ICallbackService service)
        {
            // The switch has only a default, so every family is treated alike. A non-empty
            // blockTypeList logs an error and returns true; an empty list returns false.
            switch (productFamily)
            {

                default:
                    if (blockTypeList.Count != 0)
                    {
                        LogManager.GetLogger("Compile_Logger").Error("A lack of some blocks which must be contained one!");
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Set all app options on the entry
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="mvoEntry"></param>
        public override void ProcessAppLicense(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            // Replaces the entry's AppOptions with a fresh list holding one bare HOption per tag
            // in AllAppOptions. The entry is cast to PCRMVOEntry to reach the property.
            List<string> appops = CommonConsts.AllAppOptions.ToList();

            List<HOption> appoptionlist = (from op in appops
                                           select new HOption()
                                           {
                                               OptionTag = op,
                                           }).ToList();
            (mvoEntry as PCRMVOEntry).AppOptions = appoptionlist;
        }

        public override bool ChecksumValidation(ProductFamily productFamily)
        {
            // Checksum validation is turned off for every family.
            return false;
        }

        private string Convert2PCRCPVersion(string version)
        {
            return GlobalUtility.RemoveVersionTag(version).Replace(".", "");
        }

        private string Convert2CommonVersion(string version)
        {
            // Converts to "XX.YY.00". For "0512", the loop inserts a dot after each second
            // character except the last: "05.12", which becomes "05.12.00". A leading non-digit is
            // dropped, so "R0512" recurses on "0512". A dotted "05.12.34" keeps its first two
            // parts and becomes "05.12.00".
            string strippedVersion = string.Empty;
            if (version[0] >= '0' && version[0] <= '9') // if it starts with a digit
            {
                if (!version.Contains("."))
                {
                    // A dot is inserted after every even position except the end; an odd-length
                    // "05123" gives "05.12.3", whose third part is then dropped.
                    for (int i = 0; i < version.Length; i++)
                    {
                        strippedVersion += version[i].ToString();
                        if (((i + 1) % 2 == 0) && (i + 1) < version.Length) //every other two dot
                            strippedVersion += ".";
                    }
                }
                else
                {
                    strippedVersion = version;
                }
            }
            else
            {
                // After the first character is dropped, an undotted remainder is normalised by
                // recursion. Its result is then split again below, and it still yields the same
                // two leading parts.
                strippedVersion = version.Substring(1);
                if (!strippedVersion.Contains("."))
                    strippedVersion = Convert2CommonVersion(strippedVersion);
            }

            //PCR only has 2 parts in CP version
            var versionArr = strippedVersion.Split('.');
            // Only two parts are kept and the third is forced to "00". An input that ends with one
            // part, such as "05", has no second element, and indexing it throws; an empty string
            // throws at version[0].
            return versionArr[0] + "." + versionArr[1] + ".00";
        }

        public override string ConstNamespacePrefix
        {
            get
            {
                return _constNamespacePrefix;
            }
        }

        /// <summary>
        /// some pba's block header is not for PCR design. we need to modify block header to adapt PCR block
        /// 
        /// bytes [2] and [3] of the block header are set to the block's LED size
        /// 
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="pba"></param>
        /// <returns></returns>
        public override Pritatro.Common.Communication.Pba.PbaObject PBAData_Fixup_BeforeUnpacking(ProductFamily productFamily, PbaObject pba, Dictionary<int, BlockParamData> dictBlkParam)
        {
            // Byte order decides how the 16-bit size is laid into bytes 2 and 3 of each block.
            bool bigendian = IsBigEndian(productFamily);

            // PMSM PBAs are returned untouched.
            if (productFamily != ProductFamily.PMSM)
            {
                // Collects blocks from all data partitions whose BlockType has an entry in
                // dictBlkParam; blocks of other types are not modified.
                var lstDataBlks = pba.CodeplugData.DataPartitions.SelectMany(dataPart => dataPart.DataBlocks).Where(dataBlk => dictBlkParam.Keys.Contains(dataBlk.BlockType)).ToList();

                foreach (var dataBlk in lstDataBlks)
                {
                    // LEDSize is cast to ushort, so only its low 16 bits are written. For 0x0134,
                    // big endian writes [2]=0x01 and [3]=0x34, and little endian writes [2]=0x34
                    // and [3]=0x01; the blocks are changed in place.
                    ushort ledSize = (ushort)dictBlkParam[dataBlk.BlockType].LEDSize;

                    if (bigendian)                                      // the pba is big endian because we got pba from codeplug.
                    {
                        dataBlk.PacketValue[2] = (byte)(ledSize >> 8);
                        dataBlk.PacketValue[3] = (byte)(ledSize);
                    }
                    else
                    {
                        dataBlk.PacketValue[2] = (byte)(ledSize);
                        dataBlk.PacketValue[3] = (byte)(ledSize >> 8);
                    }
                }
            }
            return pba;
        }

        /// <summary>
        /// fix up the pba while compiling.
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="pba"></param>
        /// <returns></returns>
        public override PbaObject PBAData_Fixup_AfterCompile(ProductFamily productFamily, string version, PbaObject pba)
        {
            // Only PRSM PBAs are patched after compile; other families are returned as they are.
            if (productFamily == ProductFamily.PRSM)
            {
                // GetDynamicSize returns bits, and integer division gives whole bytes; for
                // example, 1000 bits becomes 125.
                var dycSizeInByte = GetDynamicSize(productFamily, version, pba) / 8;
                // 128 is the number GetPartitionValueByName gives to CP_DATA. If that partition is
                // absent, nothing is written.
                var cpPartition = pba.CodeplugData.DataPartitions.Find(s => s.PartitionID == 128);

                if (cpPartition != null)
                {
                    var lstDataBlk = cpPartition.DataBlocks.FindAll(s => s.BlockType == 10);
                    foreach (var dataBlk in lstDataBlk)
                    {
                        // The byte size is written big endian into bytes 284 to 287 of every
                        // type-10 block; 125 is written as 00 00 00 7D.
                        dataBlk.PacketValue[284] = (byte)(dycSizeInByte >> 24);
                        dataBlk.PacketValue[285] = (byte)(dycSizeInByte >> 16);
                        dataBlk.PacketValue[286] = (byte)(dycSizeInByte >> 8);
                        dataBlk.PacketValue[287] = (byte)(dycSizeInByte);
                    }
                }
            }

            return pba;
        }

        /// <summary>
        /// For pcr-owned special handling prior to FPS feature unpacking.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="service"></param>
        public override void PreUnpackFixupHandling(IBLDocument doc, BL.Compile.Interface.ICallbackService service)
        {

        }

        /// <summary>
        /// 4021 and 4024 struct fixup after compile
        /// </summary>
        /// <param name="productFamily"></param>
        public override bool RequireSpecialHandlingOnCompileResult(ProductFamily productFamily)
        {
            // These are the same three families that get their own writers in CreateCPWriter;
            // their compile output is then split by SpecialHandlingOnCompileResult.
            return ((int)ProductFamily.CMSM == (int)productFamily ||
                (int)ProductFamily.MNIS == (int)productFamily ||
                (int)ProductFamily.VRC == (int)productFamily);
        }

        /// <summary>
        /// 4021 and 4024 struct fixup after compile. 
        /// add extra provisioning data
        /// </summary>
        /// <param name="compileResult"></param>
        public override void SpecialHandlingOnCompileResult(ProductFamily productFamily, PbaObject pba, Dictionary<int, MemoryStream> compileResult)
        {
            // Only the first stream in compileResult is read. Read starts at the stream's current
            // position, so the stream must be positioned at its start for the content to be
            // complete.
            var ms = compileResult.First().Value;
            byte[] content = new byte[ms.Length];
            ms.Read(content, 0, content.Length);

            var lstProvData = RetrieveProvData(content);

            foreach (var provData in lstProvData)
            {
                string fileItemName, fileSetName;
                // Each tag fixes the item name and the file set it goes into; several TC-related
                // tags share PCRTCProvFileSet. An unknown tag throws, which stops the loop, and
                // items already stored in the PBA remain there.
                switch (provData.FileTag)
                {
                    case CPWriter.FileTag.TC:
                        fileItemName = "System";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case CPWriter.FileTag.ADJ:
                        fileItemName = "AdjSites";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case CPWriter.FileTag.SiteAnnouncement:
                        fileItemName = "SiteAnnounce";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case CPWriter.FileTag.SAC:
                        fileItemName = "SAC";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case CPWriter.FileTag.MNIS:
                        fileItemName = "MNIS";
                        fileSetName = "PCRMNISProvFileSet";
                        break;
                    case CPWriter.FileTag.VRC:
                        fileItemName = "VRC";
                        fileSetName = "PCRVRCProvFileSet";
                        break;
                    case CPWriter.FileTag.IP:
                        fileItemName = "IP";
                        fileSetName = "PCRIPProvFileSet";
                        break;
                    case CPWriter.FileTag.CMB:
                        fileItemName = "CMB";
                        fileSetName = "PCRCmbConfigSet";
                        break;
                    case CPWriter.FileTag.TGID:
                        fileItemName = "TGID";
                        fileSetName = "TalkGroupIDMappingTop";
                        break;
                    case CPWriter.FileTag.SUID:
                        fileItemName = "SUID";
                        fileSetName = "SubscriberIDMappingTop";
                        break;
                    case CPWriter.FileTag.CmbSysSetConfig:
                        fileItemName = "CmbSysSetConfig";
                        fileSetName = "CmbSysSetConfigSet";
                        break;
                    case CPWriter.FileTag.PSK:
                        fileItemName = "PSK";
                        fileSetName = "PCRPSKProvFileSet";
                        break;
                    default:
                        throw new Exception("not support file tag");
                }

                // The file set is looked up by exact name and is created and appended to the PBA
                // when it is missing.
                var fileSet = pba.FileSetList.FirstOrDefault(fs => fs.Name == fileSetName);
                if (fileSet == null)
                {
                    fileSet = new FileSet(fileSetName);
                    pba.FileSetList.Add(fileSet);
                }

                var fileItem = new FileItem(0, null, provData.content.Length, provData.content, null, fileItemName);

                //remove duplicated file item before adding newer
                fileSet.FileItemsList.RemoveAll(f => f.Name == fileItemName);

                fileSet.FileItemsList.Add(fileItem);
            }
        }

        /// <summary>
        /// Split compile output into tagged provisioning data items
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<ProvData> RetrieveProvData(byte[] data)
        {
            // Each record is a 4-byte tag, then a 4-byte length, then that many content bytes,
            // decoded with BitConverter in the host byte order. For example, 01 00 00 00 03 00 00
            // 00 AA BB CC gives tag 1 with content AA BB CC and stops at index 11. The do-while
            // reads at least one record, so data must hold at least one header.
            List<ProvData> lstProvData = new List<ProvData>();
            int index = 0;
            do
            {
                var fileTag = (CPWriter.FileTag)(BitConverter.ToInt32(data.Skip(index).Take(sizeof(Int32)).ToArray(), 0));
                index += sizeof(Int32);

                var length = BitConverter.ToInt32(data.Skip(index).Take(sizeof(Int32)).ToArray(), 0);
                index += sizeof(Int32);

                byte[] content = new byte[length];
                // Array.Copy throws if a length runs past the end of data, so the lengths must
                // describe the array exactly.
                Array.Copy(data, index, content, 0, content.Length);

                lstProvData.Add(new ProvData() { FileTag = fileTag, content = content });
                index += length;
            }
            while (index < data.Length);

            return lstProvData;
        }

        public override ICPWriter CreateCPWriter(ProductFamily productFamily, CPWriterContext context)
        {
            // CMSM, MNIS and VRC get their own writer types; every other family uses the base
            // class writer.
            ICPWriter cpwriter;
            switch (productFamily)
            {
                case ProductFamily.CMSM:
                    cpwriter = new CPWriter.CmxtcCPWriter(context);
                    break;
                case ProductFamily.MNIS:
                    cpwriter = new CPWriter.MNISCPWriter(context);
                    break;
                case ProductFamily.VRC:
                    cpwriter = new CPWriter.VRCCPWriter(context);
                    break;
                default:
                    cpwriter = base.CreateCPWriter(productFamily, context);
                    break;
            }

            return cpwriter;
        }

        /// <summary>
        /// Compute the dynamic size in bits
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="pba"></param>
        /// <returns></returns>
        public override int GetDynamicSize(ProductFamily productFamily, string version, PbaObject pba)
        {
            try
            {
                if (pba == null)
                {
                    // A null PBA yields -1 instead of a size. PBAData_Fixup_AfterCompile divides
                    // the result by 8, which gives 0 for -1.
                    return -1;
                }

                // Each entry pairs a block type with two numbers. For a type listed in the XML
                // with an associated type, its size is the product of the associated entry's two
                // numbers; otherwise the first number alone is used. The code later multiplies
                // these sizes by 8.
                List<KeyValuePair<int, KeyValuePair<int, int>>> typeCompositeList = _compileIntegration.GetDynamicBlockSizeList(productFamily, version);

                List<int> associateblk = new List<int>();
                List<int> associeType = new List<int>();
                List<KeyValuePair<int, int>> typeSizeList = new List<KeyValuePair<int, int>>();
                // Each AsscTypeItem carries a Type and an AsscType attribute, both parsed as
                // invariant integers.
                XmlNodeList asscTypeList = GetAsscTypeList();
                foreach (KeyValuePair<int, KeyValuePair<int, int>> map in typeCompositeList)
                {
                    // associateblk holds types already used as association targets, and those are
                    // skipped when they come up later. For [(A,(10,3)), (B,(4,5))] with Type=A and
                    // AsscType=B, typeSizeList gets (A,20), B is skipped, and associeType gets A.
                    if (!associateblk.Contains(map.Key))
                    {
                        bool isFound = false;
                        foreach (XmlNode asscTypeNode in asscTypeList)
                        {
                            if (map.Key == Convert.ToInt32(asscTypeNode.Attributes["Type"].Value, CultureInfo.InvariantCulture))
                            {
                                // Uses the first entry whose key equals AsscType; if no entry has
                                // that key, indexing throws, and the catch below wraps the
                                // exception.
                                var singleton = typeCompositeList.Where(a => a.Key == Convert.ToInt32(asscTypeNode.Attributes["AsscType"].Value, CultureInfo.InvariantCulture)).ToList()[0];
                                typeSizeList.Add(new KeyValuePair<int, int>(map.Key, singleton.Value.Key * singleton.Value.Value));
                                associateblk.Add(singleton.Key);
                                associeType.Add(map.Key);
                                isFound = true;
                                break;
                            }
                        }

                        if (!isFound)
                        {
                            typeSizeList.Add(new KeyValuePair<int, int>(map.Key, map.Value.Key));
                        }
                    }
                }

                int fixSize = 0;
                // For each of types 115 and 124 that is missing from typeSizeList, a fixed size of
                // 0x24 or 0x0C bytes, that is 288 or 96 bits, is added.
                Dictionary<int, int> ishTypeCheckList = new Dictionary<int, int> { { 115, 0x24 }, { 124, 0x0C } };
                foreach (int ishtype in ishTypeCheckList.Keys)
                {
                    if (typeSizeList.Count(a => a.Key == ishtype) == 0)
                    {
                        fixSize = fixSize + ishTypeCheckList[ishtype] * 8;
                    }
                }

                // Every PBA block whose type appears in typeSizeList is counted. Associated types
                // add their looked-up size in bits plus LegthInBits; other types add LegthInBits
                // only; and each counted block adds 16 more bits. Block A with LegthInBits 100
                // gives 20*8+100+16 = 276.
                foreach (var datab in from dataP in pba.CodeplugData.DataPartitions from datab in dataP.DataBlocks let temp = typeSizeList.Where(a => a.Key == datab.BlockType) where (temp != null) && temp.Any() select datab)
                {
                    if (associeType.Contains(datab.BlockType))
                    {
                        fixSize = fixSize + (typeSizeList.First(a => a.Key == datab.BlockType).Value * 8) + datab.LegthInBits;
                    }
                    else
                    {
                        fixSize = fixSize + datab.LegthInBits;
                    }

                    fixSize = fixSize + 16;
                }

                return fixSize;
            }
            catch (Exception e)
            {
                // Any failure, including a null PBA partition list or a missing association entry,
                // is rethrown with the original exception as its inner exception.
                throw new Exception("GetDynamicSize failed!", e);
            }
        }

        private XmlNodeList GetAsscTypeList()
        {
            // After the first successful load, the cached nodes are reused by every caller. A
            // failed load leaves the cache null, so the next call tries again.
            if (_asscTypeList != null)
            {
                return _asscTypeList;
            }

            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                string name = _SpecialSettingsNamespacePrefix + "AsscTypeList.xml";
                // The resource is read from the executing assembly, so AsscTypeList.xml must be
                // embedded under the SpecialSettings prefix.
                Stream xmlStream = EmbeddedResourceManager.GetStream(asm, name);
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlStream);
                // Selects the AsscTypeItem children of the AsscTypeList root.
                _asscTypeList = doc.SelectNodes("AsscTypeList/AsscTypeItem");

                return _asscTypeList;
            }
            catch (Exception e)
            {
                throw new Exception("GetAsscTypeList failed!", e);
            }
        }

        private static bool IsPartationEqual(string partationString, PartitionType partationEnum)
        {
            // Null or empty names never match. The comparison is ordinal against the enum member
            // name, so "cp_data" does not match CP_DATA.
            return !string.IsNullOrEmpty(partationString) && partationString.Equals(partationEnum.ToString("G"), System.StringComparison.Ordinal);
        }
    }
}
