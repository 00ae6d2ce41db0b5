/*
 * Declares narrow views of the BL operations facade, grouped by concern: compile and spell check,
 * construction, field editing, package reading, sync data, saving and database upgrade. Several
 * members repeat IOperations signatures exactly.
 */
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Constructor.Interface;
using BL.Constructor.Interface.Object;
using BL.Core.Interface;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;

namespace BL.Operations.Interfaces
{
    /// <summary>
    /// The parts of the BL operations facade (BL.Operations.Operations) that callers reach by
    /// casting IOperations to one of them.
    /// </summary>
    public interface ICompileOperation
    {
        /// <summary>
        /// runSpellcheck defaults to false; SpellCheck can also run on its own, with an optional
        /// MVO entry.
        /// </summary>
        PbaObject Compile(IBLDocument doc, bool runSpellcheck = false);

        SpellCheckResult SpellCheck(IBLDocument doc, MVOEntry mvoEntry = null);
    }

    public interface IConstructorOperations
    {
        List<string> RetrieveMandantorySets(PACType pacType);

        /// <summary>
        /// Takes the ActionTypes value that IMVOProvider.ApplyMVO also takes and returns what it
        /// filled in as UpdatedData.
        /// </summary>
        UpdatedData FillMissedConfigurationRecords(IBLDocument doc, ActionTypes actionType);

        DBNode ExportDBNodeFromDocument(IBLDocument doc);
    }

    public interface IEditor
    {
        void BeginEditDocument(IBLDocument doc);

        bool TrySetFieldValueByStringValue(IField blField, string strValue);
    }

    /// <summary>
    /// Reading update packages (Operations' "Package" region).
    /// </summary>
    public interface IPackageOperation
    {
        Package AnalysisPackageInfo(Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo file, PACType pacType, PackageType pkgType);

        /// <summary>
        /// Two overloads share this name: one reads a single package file into a list of packages,
        /// the other returns pairs of file info and package for a list of files.
        /// </summary>
        IList<Package> AnalysisListPackageInfo(Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo pkgFile, PACType pacType, PackageType pkgType);

        IList<KeyValuePair<Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo, Package>> AnalysisListPackageInfo(IList<Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo> FileLst, PACType pacType, PackageType pkgType);
    }

    /// <summary>
    /// The members of Operations' "ISyncData" region.
    /// </summary>
    public interface ISyncData
    {
        bool HasImpactConfiguration(IBLDocument doc);

        bool IsSetTypeNeedSync(string SetName, PACType pacType);

        /// <summary>
        /// Sync data can be read from a document or from a stored Configuration, and both ways take
        /// a DataUsage option.
        /// </summary>
        SyncData GetSyncDataFromConfiguration(IBLDocument docOfConfig, DataUsage dataUsageOption);

        SyncData GetSyncDataFromConfiguration(Configuration config, DataUsage dataUsageOption);

        Configuration GetConfigColumn_SyncDataUpdated(IBLDocument doc, DataUsage dataUsageOption);

        /// <summary>
        /// Reads sync data from a document's change log, while GenerateSyncDataFromBLRecord builds
        /// it for a single top record.
        /// </summary>
        SyncData GetSyncDataFromChangeLog(PACType curPac, DocChangedLog changedLog, IBLDocument doc);

        SyncData_Record GenerateSyncDataFromBLRecord(PACType curPac, IRecord TopRecord, DataUsage DataUsageOption);
    }

    /// <summary>
    /// The members of Operations' "Save" region.
    /// </summary>
    public interface ISaveOperaton
    {
        bool CanSaveDoc(PACType curPac, IBLDocument doc);

        BLEditSaveDataArg GetSaveDataFromDoc(PACType curPac, IBLDocument doc, bool isSubmitToServer = false);
    }

    /// <summary>
    /// Upgrading stored data to the latest data model.
    /// </summary>
    public interface IDBUpgradeOperations
    {
        /// <summary>
        /// UpgradeLegacyConfToLast works on a whole Configuration, while the other two work on a
        /// DBNode set.
        /// </summary>
        DBNode InitDBNodeToLatestStruct(PACType pacType, DBNode set);

        BLEditSaveDataArg FinalizeDBUpgrade(PACType pacType, DBNode set);

        Configuration UpgradeLegacyConfToLast(PACType pacType, Configuration config, DataModelVersionInfo currentConfVersion);
    }
}
