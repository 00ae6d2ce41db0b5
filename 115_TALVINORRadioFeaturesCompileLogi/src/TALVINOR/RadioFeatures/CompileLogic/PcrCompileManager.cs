using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.Pba;
using BL.Compile.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using BL.Compile.Interface.DataContract;
using BL.Operations.Interface;
using DependencyInjectionMainContainer;
using System.Collections;
using TALVINOR.RadioFeatures.CompileLogic.CPWriter;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.Communication.CommonUtil;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using System.Reflection;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System.Collections.Concurrent;
using System.Xml;
using System.Globalization;
using Autofac;

namespace TALVINOR.RadioFeatures.CompileLogic
{
    /// <summary>
    /// Compile manager for the PCR families, reporting the GOLD PAC type; it overrides the base
    /// CompileManager hooks and falls back to the base class only for writer creation.
    /// </summary>
    public class PcrCompileManager : CompileManager
    {
        #region Fields
        /// <summary>
        /// Resolved once in the constructor and used only by GetDynamicSize to fetch the
        /// per-version dynamic block size table.
        /// </summary>
        private readonly ICompileIntegration _compileIntegration;

        internal static readonly List<int> MatrixReapter_FilterList = new List<int> { 0xFB6, 0x34 };
        /// <summary>
        /// Defines the namespace prefix for constant settings
        /// </summary>
        private const string _constNamespacePrefix = "PCR.RadioFeatures.CompileLogic.Const.";

        /// <summary>
        /// Prefix of the embedded resource name; GetAsscTypeList appends "AsscTypeList.xml" to it
        /// to find the associated-type XML.
        /// </summary>
        const string _SpecialSettingsNamespacePrefix = "PCR.RadioFeatures.CompileLogic.SpecialSettings.";
        /// <summary>
        /// Static cache of the AsscTypeItem nodes, shared by every instance; it stays null until
        /// the first successful load and is reused afterwards.
        /// </summary>
        private static XmlNodeList _asscTypeList = null;

        #endregion

        #region CTOR
        public PcrCompileManager(IRFHandlerFactory rfHandlerFactory)
            : base(rfHandlerFactory)
        {
            // The integration service comes from the global container rather than the constructor
            // arguments, so it must be registered before any instance is created.
            _compileIntegration = DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<ICompileIntegration>();
        }
        #endregion

        #region Implement abstract functions

        protected override Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType
        {
            get { return Pritatro.CommonCPS.Server.CommonDBConstants.PACType.GOLD; }
        }

        public override string GetMappedCPLayoutByProductFamily(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily)
        {
            // MTM700GPS has no layout of its own and reuses the MTM5000 layout name; every other
            // family maps to its own enum name.
            if (productFamily == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MTM700GPS)
            {
                return Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MTM5000.ToString();
            }
            else
            {
                return productFamily.ToString();
            }
            
        }

        public override string Name
        {
            get { return "PcrCompileManager"; }
        }

        protected override Dictionary<PartitionType, int> GetPartitionMap(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily)
        {
            // An empty map: this manager resolves partitions through GetPartitionNameByValue and
            // GetPartitionValueByName instead.
            return new Dictionary<PartitionType, int>();
        }

        public override int GetPartitionNameByValue(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, int partValue)
        {
            // Any value not matched below, or matched for the wrong family, falls through as
            // PartitionType.None; for example 0x87 on MTM5000 yields None.
            PartitionType partitionName = PartitionType.None;
            switch (partValue)
            {
                case 0x80:
                    partitionName = PartitionType.FlashCodeplug;
                    break;
                case 0x81:
                    partitionName = PartitionType.ProgramRadio;
                    break;
                case 0x82:
                    partitionName = PartitionType.StatusInformation;
                    break;
                case 0x87:
                    // 0x87 is a GPS status partition only for the four families that IsBigEndian
                    // also treats as little-endian.
                    if (productFamily == ProductFamily.GPMRX || productFamily == ProductFamily.LEATHER_HYDRA || productFamily == ProductFamily.HYDRA || productFamily == ProductFamily.VRCCP)
                    {
                        partitionName = PartitionType.StatusInformationGPS;
                    }
                    break;
                case 0x93:
                    if (productFamily == ProductFamily.MTRROWE)
                    {
                        partitionName = PartitionType.GlobalProgrammingSettings;
                    }
                    break;
                case 0x94:
                // Two raw IDs collapse onto one partition type here and for Provisioning, so the
                // reverse lookup cannot recover which ID was used.
                case 0xA0:
                    partitionName = PartitionType.CodeplugImageData;
                    break;
                case 0x95:
                case 0xA7:
                    partitionName = PartitionType.Provisioning;
                    break;
            }
            return (int)partitionName;
        }

        public override int GetPartitionValueByName(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, string partName)
        {
            // Stays -1 for any name not handled below, including CodeplugImageData and
            // Provisioning and names given in a different case.
            int partationValue = -1;
            if (IsPartationEqual(partName, PartitionType.FlashCodeplug))
            {
                partationValue = 0x80;
            }
            else if (IsPartationEqual(partName, PartitionType.ProgramRadio))
            {
                partationValue = 0x81;
            }
            else if (IsPartationEqual(partName, PartitionType.StatusInformation))
            {
                partationValue = 0x82;
            }
            else if ((productFamily == ProductFamily.GPMRX || productFamily == ProductFamily.LEATHER_HYDRA || productFamily == ProductFamily.HYDRA || productFamily == ProductFamily.VRCCP)
                        && IsPartationEqual(partName, PartitionType.StatusInformationGPS))
            {
                partationValue = 0x87;
            }
            else if (productFamily == ProductFamily.MTRROWE
                        && IsPartationEqual(partName, PartitionType.GlobalProgrammingSettings))
            {
                partationValue = 0x93;
            }

            return partationValue;
        }

        public override int GetCPLayoutStdByProductFamilty(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily)
        {
            // MARINER and PEAR share one layout standard; any family not listed gets RDCP_STD.
            int _iCPLayoutStd = 0;
            switch (productFamily)
            {
                case ProductFamily.MTRROWE:
                    _iCPLayoutStd = (int)PCRCPLayoutStd.RowELT_STD;
                    break;
                case ProductFamily.CMXTC:
                    _iCPLayoutStd = (int)PCRCPLayoutStd.CMXTC__STD;
                    break;
                case ProductFamily.MARINER:
                case ProductFamily.PEAR:
                    _iCPLayoutStd = (int)PCRCPLayoutStd.MNISCP__STD;
                    break;
                default:
                    _iCPLayoutStd = (int)PCRCPLayoutStd.RDCP_STD;
                    break;
            }
            return _iCPLayoutStd;
        }

        public override bool IsBigEndian(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily)
        {
            // GPMRX, LEATHER_HYDRA, HYDRA and VRCCP are little-endian; every other family is
            // big-endian. PBAData_Fixup_BeforeUnpacking uses this to order the size bytes it
            // writes.
            switch (productFamily)
            {
                case Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GPMRX:
                case Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.LEATHER_HYDRA:
                case Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.HYDRA:
                case Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.VRCCP:
                    return false;
                default:
                    return true;
            }
        }

        public override bool ContainIshIndicatorByPartition(ProductFamily productFamily, string partName)
        {
            // These families never carry the indicator, whatever the partition.
            switch (productFamily)
            {
                case ProductFamily.MTM5000:
                case ProductFamily.MTM700GPS:
                case ProductFamily.GPMRX:
                case ProductFamily.LEATHER_HYDRA:
                case ProductFamily.HYDRA:
                case ProductFamily.VRCCP:
                    return false;
                default:
                    break;
            }

            // MTRROWE lacks it only in the ProgramRadio and StatusInformation partitions; every
            // other family and partition reports true.
            if (productFamily == ProductFamily.MTRROWE)
            {
                if (IsPartationEqual(partName, PartitionType.ProgramRadio) || IsPartationEqual(partName, PartitionType.StatusInformation))
                {
                    return false;
                }
            }

            return true;
        }

        public override string GetModelNumberFieldName(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily)
        {
            return "RS_MODELNUM";
        }

        public override bool IsSupportedCPVersionForDecompile(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, string CPVersion, BL.Compile.Interface.ICallbackService service)
        {
            // The version is reduced to major.minor.00 first, so only the first two parts count;
            // "020304" and "020399" both check as "02.03.00".
            return service.IsSupportedCPVersion(productFamily, Convert2CommonVersion(CPVersion));
        }

        public override bool IsSupportedCPVersionForCompile(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, string CPVersion, BL.Compile.Interface.ICallbackService service)
        {
            return service.IsSupportedCPVersion(productFamily, Convert2CommonVersion(CPVersion));
        }

        public override bool IsSupportedLegacyCPVersionWoLayout(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, string CPVersion, BL.Compile.Interface.ICallbackService service)
        {
            return false;
        }

        public override string FormatCPVersionStrInPBA(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, string ver)
        {
            // Produces the dotless PCR form, so "02.03.00" becomes "020300" once RemoveVersionTag
            // has run.
            return Convert2PCRCPVersion(ver);
        }

        public override MVOEntry BuildMVOEntryFromPBA(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, PbaObject pba, BL.Compile.Interface.ICallbackService service, DeviceInfo devInfo)
        {
            // Version is set here from the PBA and then replaced below by the normalised codeplug
            // version string.
            PCRMVOEntry mvo = new PCRMVOEntry() { Productfamily = productFamily, Version = new BLVersion(CompileUtility.GetPbaCPVersion(pba)) };
            // Takes the first value the service returns for RS_MODELNUM; an empty result list
            // throws.
            mvo.ModelNumber = service.ExtractFieldValueFromPBA(productFamily, pba, GetModelNumberFieldName(productFamily), devInfo)[0].GetFieldValue<String>();
            mvo.TanapaNumber = GetTanapaNumber(service, productFamily, pba, devInfo);

            string cpVersion = pba.CodeplugData.CPVersion;
            PCRDeviceInfo pcrDevInfo = devInfo as PCRDeviceInfo;
            // FlashSize is set only when the device info is a PCRDeviceInfo; otherwise it keeps
            // its default.
            if (pcrDevInfo != null)
            {
                mvo.FlashSize = pcrDevInfo.Is32MPlatform ? CS_FLASH_SIZE_Lov.FlashSize_32M.Key :CS_FLASH_SIZE_Lov.FlashSize_8M.Key;
            }
            // Dotless versions are split into two-digit groups. "020304" becomes "02.03.04", and a
            // seven-character "R020304" drops its first character first, giving the same result.
            // Any other dotless length throws ArgumentException.
            if (!cpVersion.Contains("."))
            {
                if (cpVersion.Length == 6)
                {
                    cpVersion = cpVersion.Substring(0, 2) + "." + cpVersion.Substring(2, 2) + "." + cpVersion.Substring(4, 2);
                }
                else if (cpVersion.Length == 7)
                {
                    cpVersion = cpVersion.Substring(1, 2) + "." + cpVersion.Substring(3, 2) + "." + cpVersion.Substring(5, 2);
                }
                else
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "the version may by not right: {0}", cpVersion));
                }
            }
            mvo.Version = new BLVersion(cpVersion);
            // The region is read as one byte, turned into its decimal string, parsed as a
            // PcrRegions value, and then mapped by member name to the RegionName member with the
            // same name.
            int pcrRegion = service.ExtractFieldValueFromPBA(productFamily, pba, "RS_RGNID", devInfo)[0].GetFieldValue<byte>();
            PcrRegions confirmedPcrRegion;
            if (!Enum.TryParse(Convert.ToString(pcrRegion, NumberFormatInfo.InvariantInfo), out confirmedPcrRegion))
            {
                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "invalid value for pcrRegion {0}", pcrRegion));
            }
            // Enum.Parse throws if RegionName has no member with the PcrRegions name.
            mvo.Region = (RegionName)Enum.Parse(typeof(RegionName), confirmedPcrRegion.ToString());
            // The FPS-enabled options become the starting option list; EnumerateHOptions then
            // appends to this same list object, so the additions land in mvo.Options.
            mvo.Options = service.GetFPSEnabledOptions(productFamily, mvo, pba, mvo.Version.ToString(), devInfo);
            List<HOption> availableHOptions = service.GetAvailableFeatureList(mvo, devInfo);
            
            // Keys are derived option tags and values are the master field names they are computed
            // from; GetHOptionValue depends on this direction.
            Dictionary<string, string> derivedOptions = service.GetDerivedOptionsMap(productFamily);

            List<HOption> mvoHOptions = mvo.Options;
            EnumerateHOptions(productFamily, pba, service, devInfo, availableHOptions, derivedOptions, mvoHOptions);

            // Every application option from CommonConsts is attached as a bare tag, with no PBA
            // check; ProcessAppLicense sets the same list.
            List<HOption> appOptions = CommonConsts.AllAppOptions.Select(op => new HOption { OptionTag = op }).ToList();
            mvo.AppOptions = appOptions;
            return mvo;
        }

        private string GetTanapaNumber(ICallbackService service, ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo)
        {
            // The Tanapa field must return at least one value; the software part number is
            // optional and, when present, is appended directly with no separator.
            string tanapaNum = service.ExtractFieldValueFromPBA(productFamily, pba, "RS_TANAPANUM", devInfo)[0].GetFieldValue<String>();
            List<ICPFieldData> swPN = service.ExtractFieldValueFromPBA(productFamily, pba, "RS_SWPARTNUMBER", devInfo);
            if (swPN !=null && swPN.Any())
            {
                string swNumber = swPN[0].GetFieldValue<String>();
                tanapaNum += swNumber;
            }
            return tanapaNum;
        }

        /// <summary>
        /// Appends to pcrHOptions each available option whose value is not CFS_DISABLED. Free
        /// options are added as they are. Non-free options are added with IsFree set to whether
        /// their value equals FREE, so a paid option read as FREE is marked free in place.
        /// </summary>
        private static void EnumerateHOptions(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo, List<HOption> availableHOptions, Dictionary<string, string> derivedOptions, List<HOption> pcrHOptions)
        {
            foreach (HOption hO in availableHOptions)
            {
                // Options are cast to PCRHOption, since IsFree is only defined on that type.
                PCRHOption opt = hO as PCRHOption;
                int? optValue = GetHOptionValue(derivedOptions, productFamily, pba, service, devInfo, hO);
                if (opt.IsFree)
                {
                    if (optValue != CFS_FEATURE_Lov.CFS_DISABLED.Value)
                    {
                        pcrHOptions.Add(opt);
                    }
                }
                else
                {
                    if (optValue != CFS_FEATURE_Lov.CFS_DISABLED.Value)
                    {
                        (hO as PCRHOption).IsFree = optValue == CFS_FEATURE_Lov.FREE.Value ? true : false;
                        pcrHOptions.Add(opt);
                    }
                }
            }
        }

        /// <summary>
        /// A derived option is computed from its master field. An option that is itself a master
        /// field always reports CFS_DISABLED and is therefore never added. Any other option is read
        /// as a byte from the PBA field named by its tag.
        /// </summary>
        private static int? GetHOptionValue(Dictionary<string, string> derivedOptions, ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo, HOption hO)
        {
            bool isDerivedOption = derivedOptions.ContainsKey(hO.OptionTag);
            bool isMasterField = derivedOptions.ContainsValue(hO.OptionTag);
            if (isDerivedOption)
            {
                return GetDerivedOptionValue(productFamily, pba, service, devInfo, hO.OptionTag, derivedOptions[hO.OptionTag]);
            }
            else
            {
                if(isMasterField)
                {
                    return CFS_FEATURE_Lov.CFS_DISABLED.Value;
                }
                else
                {
                    return service.ExtractFieldValueFromPBA(productFamily, pba, hO.OptionTag, devInfo)[0].GetFieldValue<byte>();
                }
            }

        }

        /// <summary>
        /// Any failure while reading the master field or computing the derived value, including an
        /// empty field list, is swallowed and reported as CFS_DISABLED.
        /// </summary>
        private static int? GetDerivedOptionValue(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo, string optionTag, string masterField)
        {
            int? hOValue = CFS_FEATURE_Lov.CFS_DISABLED.Value;
            try
            {
                int masterFieldValue = service.ExtractFieldValueFromPBA(productFamily, pba, masterField, devInfo)[0].GetFieldValue<byte>();
                return service.GetDerivedOptionValue(productFamily, optionTag, masterFieldValue);
            }
            catch (Exception)
            {
                return hOValue;
            }
        }

        /// <summary>
        /// Returns true and logs a warning whenever the list has any entry; an empty list returns
        /// false without logging.
        /// </summary>
        public override bool ValidateCodeplugBlockType(ProductFamily productFamily, List<int> blockTypeList, PbaObject pba, ICallbackService service)
        {
            //Validate whether the blockList contain all well-known block types.
            if (blockTypeList.Any())
            {
                BlLogManager.GetLogger("Compile_Logger").Warn("A lack of some blocks which must be contained one!");
                return true;
            }
            return false;
        }

        public override void ProcessAppLicense(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            (mvoEntry as PCRMVOEntry).AppOptions = CommonConsts.AllAppOptions.Select(op => new HOption { OptionTag = op }).ToList();
        }

        public override bool ChecksumValidation(ProductFamily productFamily)
        {
            // Checksum validation is off for every family handled here.
            return false;
        }

        private string Convert2PCRCPVersion(String version)
        {
            // The version tag is removed, then all dots, producing the dotless form that
            // BuildMVOEntryFromPBA splits back into two-digit groups.
            return GlobalUtility.RemoveVersionTag(version).Replace(".", "");
        }

        private string Convert2CommonVersion(String version)
        {
            // Reduces a version to major.minor.00. The input needs at least one character, and
            // after conversion it needs at least two dot-separated parts, or the split below
            // throws.
            string ver = string.Empty;
            #region convert version to 7 significant digts.
            // The character-code range 48 to 57 is the digits '0' to '9'.
            if (version[0] > 47 && version[0] < 58)		// if it's a number.
            {
                if (!version.Contains("."))		// if there's no "."
                {
                    StringBuilder sbVersion = new StringBuilder();
                    for (int i = 0; i < version.Length; i++)
                    {
                        sbVersion.Append(version[i]);
                        // A dot goes after every second character except the last, so "020304"
                        // becomes "02.03.04" and "0203" becomes "02.03".
                        if ((i + 1) % 2 == 0 && (i + 1 < version.Length))	// if it's the second same. and not the last char.
                        {
                            sbVersion.Append(".");	// append "."
                        }
                    }
                    ver = sbVersion.ToString();
                }
                else
                {
                    ver = version;
                }
            }
            else
            {
                // A leading non-digit, such as a prefix letter, is dropped. The rest is converted
                // recursively only if it has no dot; "R0203" becomes "02.03.00", while "R02.03.45"
                // keeps its dots.
                ver = version.Substring(1);
                if (!ver.Contains("."))
                    ver = Convert2CommonVersion(ver);
            }

            //convert to x.xx.xx
            string[] vers = ver.Split('.');

            // Only the first two parts survive; "02.03.04" returns "02.03.00".
            return vers[0] + "." + vers[1] + ".00";
            #endregion
        }
        #endregion

        public override string ConstNamespacePrefix
        {
            get { return _constNamespacePrefix; }
        }

        public override PbaObject PBAData_Fixup_BeforeUnpacking(ProductFamily productFamily, PbaObject pba, Dictionary<Int32, BlockParamData> dictBlkParam)
        {
            // True means a big-endian family, so the high byte is written first.
            bool fixSize = IsBigEndian(productFamily);
            Func<DataBlock, bool> findIscSizeBlocks = dataBlk => dictBlkParam.Keys.Contains(dataBlk.BlockType);
            // MTRROWE blocks are left untouched; for other families every block in every partition
            // whose type has an entry in dictBlkParam is patched.
            if (productFamily != ProductFamily.MTRROWE)
            {
                foreach (DataBlock blk in from dataPart in pba.CodeplugData.DataPartitions
                                          from dataBlk in dataPart.DataBlocks
                                          where findIscSizeBlocks(dataBlk)
                                          select dataBlk)
                {
                    // LEDSize is truncated to 16 bits and overwrites bytes 2 and 3 of the block
                    // packet, so each such packet must be at least four bytes long.
                    ushort size = (ushort)dictBlkParam[blk.BlockType].LEDSize;
                    if (fixSize)
                    {
                        // Big-endian: a size of 0x0123 gives byte 2 = 0x01 and byte 3 = 0x23.
                        blk.PacketValue[2] = (byte)(size >> 8);
                        blk.PacketValue[3] = (byte)(size & 0xFF);
                    }
                    else
                    {
                        // Little-endian: the same 0x0123 gives byte 2 = 0x23 and byte 3 = 0x01.
                        blk.PacketValue[2] = (byte)(size & 0xFF);
                        blk.PacketValue[3] = (byte)(size >> 8);
                    }
                }
            }
            // The same PBA instance is modified in place and returned.
            return pba;
        }

        public override PbaObject PBAData_Fixup_AfterCompile(ProductFamily productFamily, string version, PbaObject pba)
        {
            if (productFamily == ProductFamily.MTM5000)
            {
                // GetDynamicSize counts bits, so dividing by 8 gives bytes, truncated; a total of
                // 1000 bits gives 125.
                int PcrDynamicSize = GetDynamicSize(productFamily, version, pba)/8;

                // Only partition 0x80 is searched, and every block of type 10 in it receives the
                // size.
                DataPartition dataPartition = pba.CodeplugData.DataPartitions.Find(c => { return (c.PartitionID == 0x80); });
                if (dataPartition != null)
                {
                    foreach (DataBlock dataBlock in dataPartition.DataBlocks.FindAll(s => { return s.BlockType == 10; }))
                    {
                        // The size is stored big-endian in bytes 284 to 287; 0x00012345 is written
                        // as 00 01 23 45. The block packet must be at least 288 bytes long.
                        dataBlock.PacketValue[284] = (byte)(PcrDynamicSize >> 24);
                        dataBlock.PacketValue[285] = (byte)(PcrDynamicSize >> 16);
                        dataBlock.PacketValue[286] = (byte)(PcrDynamicSize >> 8);
                        dataBlock.PacketValue[287] = (byte)(PcrDynamicSize & 0xFF);
                    }
                }

            }
            return pba;
        }

        public override void PreUnpackFixupHandling(IBLDocument doc, ICallbackService service)
        {

        }

        #region handle compile result
        public override bool RequireSpecialHandlingOnCompileResult(ProductFamily productFamily)
        {
            // Only these three families have their compile result split into provisioning file
            // sets; they match the families that CreateCPWriter gives their own writers.
            return ProductFamily.CMXTC == productFamily
                || ProductFamily.MARINER == productFamily
                || ProductFamily.PEAR == productFamily;
        }

        public override void SpecialHandlingOnCompileResult(ProductFamily productFamily, PbaObject pba, Dictionary<int, System.IO.MemoryStream> compileResult)
        {
            // Only the first stream in the dictionary is read; it is copied into a byte array
            // sized to the stream length and parsed by RetrieveProvData.
            MemoryStream ms = compileResult.First().Value;
            byte[] data = new byte[ms.Length];
            ms.Read(data, 0, data.Length);

            List<ProvData> provDataList = RetrieveProvData(data);

            foreach (ProvData provData in provDataList)
            {
                string fileSetName;
                string fileItemName;
                // Each file tag selects a file item name and the file set that holds it; several
                // tags share PCRTCProvFileSet.
                switch (provData.FileTag)
                {
                    case FileTag.TC:
                        fileItemName = "System";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case FileTag.ADJ:
                        fileItemName = "AdjSites";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case FileTag.SiteAnnouncement:
                        fileItemName = "SiteAnnounce";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case FileTag.SAC:
                        fileItemName = "SAC";
                        fileSetName = "PCRTCProvFileSet";
                        break;
                    case FileTag.MNIS:
                        fileItemName = "MNIS";
                        fileSetName = "PCRMNISProvFileSet";
                        break;
                    case FileTag.VRC:
                        fileItemName = "VRC";
                        fileSetName = "PCRVRCProvFileSet";
                        break;
                    case FileTag.IP:
                        fileItemName = "IP";
                        fileSetName = "PCRIPProvFileSet";
                        break;
                    case FileTag.CMB:
                        fileItemName = "CMB";
                        fileSetName = "PCRCmbConfigSet";
                        break;
                    case FileTag.TGID:
                        fileItemName = "TGID";
                        fileSetName = "TalkGroupIDMappingTop";
                        break;
                    case FileTag.SUID:
                        fileItemName = "SUID";
                        fileSetName = "SubscriberIDMappingTop";
                        break;
                    case FileTag.CmbSysSetConfig:
                        fileItemName = "CmbSysSetConfig";
                        fileSetName = "CmbSysSetConfigSet";
                        break;
					case FileTag.PSK:
                        fileItemName = "PSK";
                        fileSetName = "PCRPSKProvFileSet";
                        break;
                    default:
                        // An unknown tag throws here, after items for the earlier records have
                        // already been written into the PBA.
                        throw new ArgumentOutOfRangeException("compileResult", string.Format(CultureInfo.InvariantCulture, "not support file tag {0}", provData.FileTag));
                }
                // An existing file set with this name is reused; if there is none, one is created
                // and added to the PBA.
                FileSet pcrProvFileSet = pba.FileSetList.FirstOrDefault(fs => fs.Name == fileSetName);
                if (pcrProvFileSet == null)
                {
                    pcrProvFileSet = new FileSet(fileSetName);
                    pba.FileSetList.Add(pcrProvFileSet);
                }

                // The item carries the record's raw content and its length; every other
                // constructor argument is fixed.
                FileItem fi = new FileItem(0, null, provData.content.Length, provData.content, null, fileItemName);
                //fileItem always create new one and overwrite the old one.
                pcrProvFileSet.FileItemsList.RemoveAll(f => f.Name == fileItemName);
                // Because of the RemoveAll above, a set holds at most one item per name, and a
                // later record with the same tag replaces an earlier one.
                pcrProvFileSet.FileItemsList.Add(fi);
            }


        }

        /// <summary>
        /// One record taken from the compile result: its tag and its payload bytes.
        /// </summary>
        private struct ProvData
        {
            public byte[] content;
            public FileTag FileTag;
        }

        /// <summary>
        /// Parses the buffer as back-to-back records, each a 4-byte tag, a 4-byte length and then
        /// that many content bytes, read in the platform's byte order by BitConverter. For example,
        /// a 4-byte tag, a length of 3 and 3 content bytes move the cursor to 11. The do-while runs
        /// at least once, so an empty buffer makes BitConverter throw on the short array, and a
        /// length past the end makes Array.Copy throw.
        /// </summary>
        private List<ProvData> RetrieveProvData(byte[] data)
        {
            List<ProvData> provDataList = new List<ProvData>();

            int iCurPos = 0;
            do
            {
                FileTag fileTag = (FileTag)BitConverter.ToInt32(data.Skip(iCurPos).Take(4).ToArray(), 0);
                iCurPos += 4;

                int contentLength = BitConverter.ToInt32(data.Skip(iCurPos).Take(4).ToArray(), 0);
                iCurPos += 4;

                byte[] content = new byte[contentLength];

                Array.Copy(data, iCurPos, content, 0, content.Length);
                iCurPos += contentLength;

                provDataList.Add(new ProvData { FileTag = fileTag, content = content });
            } while (iCurPos < data.Length);
            return provDataList;
        }
        #endregion

        public override ICPWriter CreateCPWriter(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, CPWriterContext context)
        {
            // CMXTC, MARINER and PEAR get their own writers; every other family uses the base
            // class writer.
            ICPWriter cpw;
            switch (productFamily)
            {
                case ProductFamily.CMXTC:
                    cpw = new CmxtcCpWriter(context);
                    break;
                case ProductFamily.MARINER:
                    cpw = new MniscpWriter(context);
                    break;
                case ProductFamily.PEAR:
                    // PEAR is handled by VrccpWriter.
                    cpw = new VrccpWriter(context);
                    break;
                default:
                    cpw = base.CreateCPWriter(productFamily, context);
                    break;
            }

            return cpw;
        }

        /// <summary>
        /// Returns the dynamic size in bits, or -1 when pba is null. Any other failure, such as a
        /// missing associated block type, is wrapped in a LegacyCommonException.
        /// </summary>
        public override int GetDynamicSize(ProductFamily productFamily, string version, PbaObject pba)
        {
            try
            {
                if (pba == null)
                {
                    return -1;
                }

                // Each entry pairs a block type with a (Key, Value) pair; a plain block counts
                // Key, and an associated block counts Key times Value of its partner.
                List<KeyValuePair<int, KeyValuePair<int, int>>> dynamicBlockSizeListBase = _compileIntegration.GetDynamicBlockSizeList(productFamily, version);
                List<int> removeList = new List<int>();
                List<int> asscBlock = new List<int>();
                List<KeyValuePair<int, int>> dynamicBlockSizeList = new List<KeyValuePair<int, int>>();

                XmlNodeList asscTypeList = GetAsscTypeList();
                foreach (var item in dynamicBlockSizeListBase)
                {
                    // An entry is skipped if an earlier associated type already claimed it. Types
                    // found in AsscTypeList are added by the helper; all others are added with
                    // their own Key. Since removeList only affects entries visited later, the
                    // order of the base list matters.
                    if (!(removeList.Contains(item.Key) || GetDynamicSizeEnumerateAsscType(dynamicBlockSizeListBase, removeList, asscBlock, dynamicBlockSizeList, asscTypeList, item)))
                    {
                        dynamicBlockSizeList.Add(new KeyValuePair<int, int>(item.Key, item.Value.Key));
                    }
                }

                int dynamicSize = 0;
                // Block types 0x73 and 0x7C have fixed byte counts that are added only when the
                // type is absent from the size list.
                Dictionary<int, int> dictSpecialHandle = new Dictionary<int, int> { { 0x73, 36 }, { 0x7C, 12 } };
                dynamicSize = GetDynamicSizeEnumerateSpecialhandle(dynamicBlockSizeList, dynamicSize, dictSpecialHandle);
                var dataBlocks = from dataP in pba.CodeplugData.DataPartitions
                                 from dataB in dataP.DataBlocks
                                 select dataB;
                // Each matching block in the PBA adds its own bit length plus 2 padding bytes,
                // that is 16 bits.
                dynamicSize = GetDynamicSizeEnumerateDataBlocks(asscBlock, dynamicBlockSizeList, dynamicSize, paddingBytes: 2, dataBlocks: dataBlocks);

                return dynamicSize;
            }
            catch (Exception ex)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ApplicationError, "GetDynamicSize failed!", ex);
            }
        }

        /// <summary>
        /// For each AsscTypeItem whose Type attribute equals this entry's block type, the entry
        /// whose key is the AsscType attribute is looked up. This entry's size is recorded as that
        /// partner's Key times Value, the partner is marked for removal, and this type is marked as
        /// associated. Attributes are parsed as base-ten integers, and a missing partner makes
        /// filtered[0] throw.
        /// </summary>
        private static bool GetDynamicSizeEnumerateAsscType(List<KeyValuePair<int, KeyValuePair<int, int>>> dynamicBlockSizeListBase, List<int> removeList, List<int> asscBlock, List<KeyValuePair<int, int>> dynamicBlockSizeList, XmlNodeList asscTypeList, KeyValuePair<int, KeyValuePair<int, int>> item)
        {
            bool isFound = false;
            foreach (XmlNode asscTypeNode in asscTypeList)
            {
                if (item.Key == Convert.ToInt32(asscTypeNode.Attributes["Type"].Value, NumberFormatInfo.InvariantInfo))
                {
                    var filtered = dynamicBlockSizeListBase.Where(a => a.Key == Convert.ToInt32(asscTypeNode.Attributes["AsscType"].Value, NumberFormatInfo.InvariantInfo)).ToList();

                    // For example, a partner entry with Key 10 and Value 4 records a size of 40
                    // for this type.
                    dynamicBlockSizeList.Add(new KeyValuePair<int, int>(item.Key, filtered[0].Value.Key * filtered[0].Value.Value));
                    removeList.Add(filtered[0].Key);
                    asscBlock.Add(item.Key);
                    isFound = true;

                }
            }

            return isFound;
        }

        private static int GetDynamicSizeEnumerateSpecialhandle(List<KeyValuePair<int, int>> dynamicBlockSizeList, int dynamicSize, Dictionary<int, int> dictSpecialHandle)
        {
            foreach (int ishtype in dictSpecialHandle.Keys)
            {
                if (!dynamicBlockSizeList.Any(a => a.Key == ishtype))
                {
                    // Byte counts become bits; when both types are absent the total grows by (36 +
                    // 12) * 8 = 384.
                    dynamicSize += dictSpecialHandle[ishtype] * 8;
                }
            }

            return dynamicSize;
        }

        private static int GetDynamicSizeEnumerateDataBlocks(List<int> asscBlock, List<KeyValuePair<int, int>> dynamicBlockSizeList, int dynamicSize, int paddingBytes, IEnumerable<DataBlock> dataBlocks)
        {
            // Every block in every partition is counted, so two blocks of the same listed type
            // each add their size and padding.
            foreach (DataBlock datab in dataBlocks)
            {
                IEnumerable<KeyValuePair<int, int>> tmp = from pa in dynamicBlockSizeList
                                                          where pa.Key == datab.BlockType
                                                          select pa;
                if (tmp != null && tmp.Any())
                {
                    if (asscBlock.Contains(datab.BlockType))
                    {
                        // For an associated block, the recorded size is scaled from bytes to bits
                        // and added on top of the block's own length. With a recorded 10 and a
                        // length of 100 bits, the block adds 80 + 100 + 16 padding = 196.
                        dynamicSize += tmp.First().Value * 8 + datab.LegthInBits;
                    }
                    else
                    {
                        // For a plain block only its own length counts; the listed size only
                        // decides whether the block is included.
                        dynamicSize += datab.LegthInBits;
                    }

                    dynamicSize += paddingBytes * 8;
                }
            }
            return dynamicSize;
        }

        private XmlNodeList GetAsscTypeList()
        {
            // Once loaded, the list is served from the static cache, so the resource is parsed at
            // most once per successful load.
            if (_asscTypeList != null)
            {
                return _asscTypeList;
            }
            try
            {
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                string _asscTypeFileName = _SpecialSettingsNamespacePrefix + "AsscTypeList.xml";
                Stream myStream = Pritatro.Common.CommonLib.EmbeddedResourceManager.GetStream(myAssembly, _asscTypeFileName);

                XmlDocument doc = new XmlDocument();
                doc.Load(myStream);

                // Selects AsscTypeItem elements under the AsscTypeList root; each needs Type and
                // AsscType attributes for GetDynamicSizeEnumerateAsscType.
                _asscTypeList = doc.SelectNodes("AsscTypeList/AsscTypeItem");

                return _asscTypeList;
            }
            catch (Exception ex)
            {
                // Resource lookup or XML parse failures are wrapped, and the cache stays null, so
                // the next call tries again.
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ApplicationError, "GetAsscTypeList failed!", ex);
            }
        }

        private static bool IsPartationEqual(string partationString, PartitionType partationEnum)
        {
            // Compares exactly against the enum member name, case-sensitive; a null or empty name
            // never matches.
            return !String.IsNullOrEmpty(partationString) && partationString.Equals(partationEnum.ToString("G"), StringComparison.Ordinal);
        }

    }
}
