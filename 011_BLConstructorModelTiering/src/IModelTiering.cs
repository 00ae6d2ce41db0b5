using System.Collections.Generic;
using BL.Constructor.Interface;
using BL.Constructor.Interface.DataContract;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// A family's model tiering of one document for one radio (model, version, options) and
    /// action: shapes record sets and fields, and answers the tiering lookups of MVOHandler. Each
    /// family's model tiering special assembly has one, built from (IBLDocument, MVOEntry,
    /// ActionTypes) by ModelTieringUtility.CreateInstance.
    /// </summary>
    public interface IModelTiering
    {
        void ProcessRecordset(IRecSet blRecset);

        void ProcessField(IField blField);

        void ProcessSpecailRecordset(IRecSet blRecset);

        void RemoveNodeFromStructureForPacking(IBLDocument doc);

        void SetPossibleFPSDefaultValue(IField blField);

        List<string> GetPCIFields();

        List<KeyValuePair<string, bool>> GetPCIBitsToBeSet(string strHostVersion);

        List<KeyValuePair<string, bool>> GetPCIBitsForDepotCPCreation(string strHostVersion);

        List<string> GetPCIFirewareVersions();

        Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName);

        (bool isValid, string resultAlert) ValidateModelNumberAndFlashcode();

        (bool isValid, string resultAlert) ValidateFlashcode(List<string> hOptions);

        Dictionary<string, int> GetRecsetNumber(List<string> recsetName);

        VirtualCPRecsetTieringData GetVirtualCPRecsetTieringData(string recsetName);

        VirtualCPFieldTieringData GetVirtualCPFieldTieringData(string fieldName);
    }

    /// <summary>
    /// A family's model, version and option selection (its SelectMVO class): supported versions,
    /// product identifiers, model numbers and the options a model has.
    /// </summary>
    public interface ISelectMVO
    {
        List<SupportVersion> GetSupportedVersions(ProductFamily productFamily);

        IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region);

        IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region);

        List<HOption> GetAvailableOptionForModel(MVOEntry mvoEntry);

        List<string> GetAvailableOptionForTest(string modelNumber);

        List<OptionDesc> GetHOptions(string modelNumber, string flashCode, ProductFamily productFamily);

        int? GetDerivedOptionValue(string optionTag, int masterField);

        Dictionary<string, string> GetDerivedOptionsMap();

        MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc);

        bool CheckModelNumberInAliasMap(ProductFamily productFamily, string modelNumber, string aliasName);

        bool CheckAliasIsTure(MVOEntry mvo, string aliasName);

        List<string> GetFPSFieldsName(MVOEntry mvoEntry, BLVersion version);

        Dictionary<string, string> ConvertFPSFieldsToGUIValue(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue);

        List<HOption> GetFPSEnabledOptions(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue);

        List<HOption> GetFPSOptions();
    }

    /// <summary>
    /// A family's check of the options a configuration uses against those a radio has (its
    /// OptionMismatchCheck class).
    /// </summary>
    public interface IOptionMismatch
    {
        Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(IList<IRecord> records);

        Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(IList<IRecord> records);

        List<RadioFeatureSet> RadioOptionCheck(OptionMismatchCheckArg arg);

        OptionsCollection GetOptionsCollection(ProductFamily productFamily, string serializedOptions);

        void AddMismatchOptionsToMVOEntry(Configuration config, List<RadioFeatureSet> mismatchOptions, ProductFamily productFamily, MVOEntry mvoEntry_WiPCI);

        List<string> GetMessageForMismatchedOptions(IBLDocument doc, List<ASTRO_OptionIDs> mismatchedOptionIds);

        HOption[] GetUsedPCIs(IBLDocument doc);

        HOption[] GetVisiblePCIs(IBLDocument doc);
    }
}
