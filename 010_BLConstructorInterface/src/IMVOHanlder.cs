using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.CommonUtil;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Constructor.Interface
{
    public interface IMVOHandlerFactory
    {
        /// <summary>
        /// Each PACType gets its own handler, in the same way that IBLLoaderFactory hands out
        /// loaders.
        /// </summary>
        IMVOHanlder GetMvoHanlder(PACType pacType);
    }

    /// <summary>
    /// Applies and checks model and option rules for configuration documents and records.
    /// </summary>
    public interface IMVOHanlder
    {
        IList<BLVersion> GetSupportedVersions(ProductFamily productFamily);

        BLVersion GetMaxSupportedVersion(ProductFamily productFamily);

        string GetMaxSupportedReleaseVersion();

        string GetMaxProductSupportedReleaseVersion(ProductFamily productFamily, BLVersion version);

        IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region);

        IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region);

        List<HOption> GetAvailableOptions(MVOEntry mvoEntry);

        List<HOption> GetASTROFeatureList(string modelNumber, string flashCode, ProductFamily productFamily);

        List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry);
        List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry, DeviceInfo devInfo);

        /// <summary>
        /// The result is nullable, so callers must handle the case where no derived value exists.
        /// </summary>
        Int32? GetDerivedOptionValue(string optionTag, Int32 masterField);

        Dictionary<string, string> GetDerivedOptionsMap();

        void ApplyDefStructureMVO(IRecord defRecord, MVOEntry mvoEntry, ActionTypes actionType);

        void ApplyDefStructureMVO(List<IRecord> defRecords, MVOEntry mvoEntry, ActionTypes actionType = ActionTypes.OPEN);

        void ApplyOriginalMVOForSepcialSet(IBLDocument doc, MVOEntry originalMVO);


        IRecord ApplyMVOForNewRecord(IRecord record, MVOEntry mvoEntry, ActionTypes actionType);

        /// <summary>
        /// When no action is given, the rules are applied as for OPEN.
        /// </summary>
        IBLDocument ApplyMVO(IBLDocument doc, MVOEntry mvo, ActionTypes actionType = ActionTypes.OPEN);

        List<string> GetPCIFields(IBLDocument doc, MVOEntry mvo);

        /// <summary>
        /// Uses OPEN as the default action, the same as ApplyMVO.
        /// </summary>
        IRecSet ApplyMVORecSet(IRecSet recSet, MVOEntry mvo, ActionTypes actionType = ActionTypes.OPEN);

        MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc);

        bool CheckModelNumberInModelGroup(ProductFamily productFamily, string modelNumber, string aliasName);

        bool CheckAliasIsTure(MVOEntry mvo, string aliasName);

        /// <summary>
        /// Both evaluations return one entry per record, keyed by the record instance.
        /// </summary>
        Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(IList<IRecord> records);
        Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(IList<IRecord> records);

        /// <summary>
        /// Turns mismatched option ids into display messages for the given document.
        /// </summary>
        List<string> GetMessageForMismatchedOptions(IBLDocument doc, List<ASTRO_OptionIDs> mismatchedOptionIds);
         
        IBLDocument FillMissedRecordsByMVO(IBLDocument doc, MVOEntry mvo, ActionTypes actionType);

        List<string> GetFPSFieldsName(MVOEntry mvoEntry, BLVersion Version);

        Dictionary<string, string> ConvertFPSFieldsToGUIValue(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue);

        List<HOption> GetFPSEnabledOptions(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue);

        // Call to verify whether specified Model number and flashcode is supported, If specified model number isn't supported return false,
        // Else If specified flashcode isn't supported for specified model number return false with auto changed flashcode. 
        // Else return true.
        (bool success, string message) ValidateModelNumberAndFlashcode(MVOEntry mvoEntry);
        (bool success, string message) ValidateFlashcode(MVOEntry mvoEntry, List<string> hOptions);
        /// <summary>
        /// These return lists of name-flag pairs rather than dictionaries, so the same name may
        /// occur more than once.
        /// </summary>
        List<KeyValuePair<string, bool>> GetPCIFieldsByFirmware(IBLDocument doc, MVOEntry mvo, string firmwareVersion);
        List<KeyValuePair<string, bool>> GetPCIBitsForDepotCPCreation(IBLDocument doc, MVOEntry mvo, string firmwareVersion);
        List<string> GetPCIFirmwareVersionList();

        Dictionary<string, string> GetOptionsFieldName(string modelNumber, string flashCode);

        /// <summary>
        /// Results are keyed by field name, one MTFData per name.
        /// </summary>
        Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName, MVOEntry mvoEntry);
        void SetPossibleFPSDefaultValue(IBLDocument doc, MVOEntry mvoEntry);

        List<string> GetAvailableOptionForTest(ProductFamily productFamily, BLVersion version, string modelNumber, RegionName region);
        /// <summary>
        /// Takes the bundle from OptionMismatchCheckArg and returns feature sets for the radio.
        /// </summary>
        List<RadioFeatureSet> RadioOptionCheck(OptionMismatchCheckArg arg);

        /// <summary>
        /// Rebuilds an OptionsCollection from its string form for the given product family.
        /// </summary>
        OptionsCollection GetOptionsCollection(ProductFamily productFamily, string serializedOptions);

        // This recordName will be unique like Text;1 - means recsetName + Record number, otherwise it will
        // return minimum and latest version recordset Record number which may not match .
        Dictionary<string, int> GetRecsetLatestVersionMinNumber(MVOEntry mvoEntry, List<string> recsetName);

        /// <summary>
        /// Method to find which are the PCIs are being used by the Configuration
        /// </summary>
        /// <param name="doc">The BL Document</param>
        /// <returns>List of PCIs</returns>
        HOption[] GetUsedPCIs(IBLDocument doc);

        /// <summary>
        /// Method to find which are the PCIs are visible and hence must be added to the Configuration
        /// </summary>
        /// <param name="doc">The BL Document</param>
        /// <returns>List of PCIs</returns>
        HOption[] GetVisiblePCIs(IBLDocument doc);
    }
}
