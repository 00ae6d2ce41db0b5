/*
 * Declares the contract for loading, generating and filling IBLDocument configurations and for
 * querying set structure. IBLLoaderFactory hands out an IBLLoader or an IBLLoaderForTest, keyed by
 * PACType. Loader methods combine ProductFamily, MVOEntry and an ActionTypes value to build or
 * open documents. ActionTypes is also the action selector taken by IMVOHanlder methods.
 */
using System.Collections.Generic;

using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Constructor.Interface.Object;
using BL.Core.Interface;

namespace BL.Constructor.Interface
{
    /// <summary>
    /// UPGRADE shares FLASHPORT's value 3, so the two cannot be told apart at run time. They also
    /// cannot both be case labels in one switch. DEPOT continues as 4 and PACK as 5. The members
    /// after AllCreation are the other actions callers name; no caller shows their numbers, so
    /// they follow in order.
    /// </summary>
    public enum ActionTypes
    {
        /// <summary>
        /// Traced values: NONE 0, NEW 1, OPEN 2, FLASHPORT and UPGRADE 3, DEPOT 4, PACK 5,
        /// AllCreation 6. An uninitialised ActionTypes variable holds 0, which is NONE.
        /// </summary>
        NONE, NEW, OPEN, FLASHPORT, UPGRADE=FLASHPORT, DEPOT, PACK, AllCreation,
        /// <summary>
        /// None is 7, a different member from NONE (0). The two differ only in case and compare
        /// unequal, so a test against one never matches the other. The numbering runs on to
        /// Test_CommitChangeForTest at 26.
        /// </summary>
        None, Normal, General, GetMVODetail, FixedWidthValidationExpanded, FixedWidthValidationForMVOOpenDoc,
        NEW_GUI, NEW_BASE, GOLDEN, COPY, ADD, ADD_MAX, FetchRecord, FetchDefaultRecord, Compile, Decompile,
        Change, OpenDocument, ToCreateDoc, Test_CommitChangeForTest
    }
    //---------------------------------------------------------------------------
    /// <summary>
    /// Interface for Loader
    /// </summary>
    //---------------------------------------------------------------------------
    public interface IBLLoader
    {
        void Init();


        // Fill MTF-Missed-Record with or without considering mvo 
        UpdatedData FillMissedConfigurationRecords(IBLDocument doc, MVOEntry mvo, ActionTypes actionType);
        /// <summary>
        /// Takes a Configuration plus its ProductFamily instead of a document. Both overloads
        /// return UpdatedData, which carries the resulting document together with a list of record
        /// UUID strings.
        /// </summary>
        UpdatedData FillMissedConfigurationRecords(Configuration config, ProductFamily productFamily, MVOEntry mvo, ActionTypes actionType);

        IBLDocument AppendDefaultRadioStructure2Configuration(IBLDocument configDoc, MVOEntry mvoEntry);

        IBLDocument AppendDefaultRadioRecord2Configuration(IBLDocument configDoc, MVOEntry mvoEntry);

        IBLDocument UpdateBLDocument(IBLDocument doc, DBNode dbNode);

        IBLDocument GenerateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry, bool isAddToMax);

        IBLDocument GenerateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry, bool isForCompile);
        /// <summary>
        /// mvoEntry is optional and defaults to null, so callers may omit it.
        /// </summary>
        IBLDocument CreateDefStructureOfSet(string setName, MVOEntry mvoEntry = null);

        void AppendVirtualRadionInfoStructure(IBLDocument doc, MVOEntry mvoEntry);

        List<string> RetrieveSharedSetList(PACType pacType);
        DBNode GetStructureHeader(string setName);

        IDictionary<string, string> GetSetFullPath();
        List<string> RetrieveMandantorySets();

        List<IField> RetrieveMandantoryFields(List<IRecord> records);

        Dictionary<string, List<string>> RetrieveDependSets(List<string> setNameLst);

        Dictionary<string, List<string>> RetrieveMutexSets(List<string> setNameLst);

        string RetrieveTypeField(string setName);

        List<string> GetOriginalRefset(string recsetName, string fieldName);

        List<string> GetShareableTopSet(ProductFamily productFamily);

        IBLDocument OpenBLDocument(Configuration config, ProductFamily productFamily, DocMode docMode, MVOEntry mvo);
        IBLDocument OpenConfiguraitonFromRadio(Configuration config, MVOEntry mvoEntry);
        IBLDocument GenerateRadioSetAndVirtualOptionModel(MVOEntry mvoEntry);        
    }

    public interface IBLLoaderFactory
    {
        IBLLoader GetBlLoader(PACType curPac);
        /// <summary>
        /// Takes the same PACType key as GetBlLoader but returns the narrower test-facing
        /// interface.
        /// </summary>
        IBLLoaderForTest LoaderForTestInstance(PACType curPac);
    }

    public interface IBLLoaderForTest
    {
        IReadOnlyList<ConsMethodInfo> RetrievePerSetDepMethodInfo(string setName);
        IList<string> RetrieveSplitLogicMethodInfo(string setName);

        ConsMethodInfo GetConsMethodInfo(string TestClass, string TestConstraint);

        /// <summary>
        /// Nested three levels: an outer string key, an inner string key, then an ordered list of
        /// string-to-ConsMethodInfo pairs. Because it is a list rather than a dictionary, the same
        /// string key can appear more than once at the innermost level.
        /// </summary>
        IDictionary<string, IDictionary<string,
            IList<KeyValuePair<string, ConsMethodInfo>>>> GetConstraintMap();
    }

}
