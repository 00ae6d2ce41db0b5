/*
 * Declares the factory that hands out compile callbacks. It provides converter, operation-logic
 * and layout-modifier callbacks, resolver and classifier callbacks chosen by type, and per-version
 * dictionaries, keyed by string, of resolver, value-resolver and layout-modifier delegates.
 * ExecuteLogicList takes a document, an IFixupService named msgSender and a list of delegates.
 */
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Compile.Service.Interface.Callback;
using BL.Constructor.Attribute;
using ICallback = BL.Compile.Service.Interface.Callback.ICallback;
using BL.Utility;


namespace BL.Compile.Service.Callback
{
    /// <summary>
    /// Document is a type parameter here, not a concrete type.
    /// </summary>
    internal delegate void ExecuteLogicList<Document>(Document doc, IFixupService msgSender, List<System.Delegate> logicList);

    interface ICallbackFactory
    {
        ConverterCallback GetConverterCallback();

        OperationLogicCallback<Document> GetOperationLogicCallback<Document>();

        CPLayoutSettingModifierCallback GetCPLayoutSettingModifierCallback();

        ICallback GetResolverCallback(ResolverType type);

        /// <summary>
        /// Each map is selected by the cpVer string passed in.
        /// </summary>
        Dictionary<string, FindMappedCPStructureForBLRecord> GetBLRecordResolverMap(string cpVer);
        Dictionary<string, FindMappedBLRecsetForCPRecord> GetCPRecordResolverMap(string cpVer);
        Dictionary<string, FindMappedBLRecsetForCPListEntry> GetCPListEntryResolverMap(string cpVer);

        ICallback GetClassifierCallback(ClassifierType type);

        Dictionary<string, ClassifyCPStructureByIdentifiers> GetBLRecordValueResolverMap(string cpVer);
        Dictionary<string, BLRelationshipSetupForCPRecord> GetCPRecordValueResolverMap(string cpVer);
        Dictionary<string, BLRelationshipSetupForCPListEntry> GetCPListEntryValueResolverMap(string cpVer);

        Dictionary<string, GetCPLayoutModifier> GetCPLayoutModifierMap(string cpVer);
    }
}
