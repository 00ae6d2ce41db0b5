/*
 * The configuration editor's full surface. Most members take UI models such as Configuration, Set,
 * SetCategory and ITreeNode. The archive, open and convert members work with the entity model and
 * the BL document. Many operations come as a check and an action over the same arguments. The
 * multi-step ones pass a context object from a Pre method to the Can and action methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using BL.Constructor.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using EmConfiguration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// The configuration editor's service: loads, edits, saves, archives and reports
    /// configurations and their sets. ConfigEditorServiceFactory.Instance gives the one for the
    /// current operation mode.
    /// </summary>
    public interface IConfigEditorService
    {
        /// <summary>
        /// Works on any tree node, while SaveNewConfig takes a whole new Configuration.
        /// </summary>
        bool SaveChange(ITreeNode uiTreeNode);

        bool SaveNewConfig(Configuration uiConfig);

        /// <summary>
        /// newConfigurationName is optional and defaults to null.
        /// </summary>
        SaveResultForPerConfiguration SaveChangeAndApplyConfiguration(Configuration uiConfiguration, string newConfigurationName = null);

        /// <summary>
        /// isSubmitToServer defaults to true. The returned BLEditSaveDataArg is the type that
        /// NeedShowSaveSetConfirmDialog and UpdateTimeStamp take.
        /// </summary>
        BLEditSaveDataArg GenerateSaveData(ITreeNode uiNode, bool isSubmitToServer = true);

        void ClearSaveData(ITreeNode uiNode);

        /// <summary>
        /// Fills a reference list field from the chosen Set.
        /// </summary>
        void SetRefFieldValue(ListField refField, Set set);

        void RemoveSet(SetCategory setCategory, IList<Set> setList);

        /// <summary>
        /// Takes the same arguments as RemoveSet, so it can gate that call.
        /// </summary>
        bool CanRemoveSet(SetCategory setCategory, IList<Set> setList);

        /// <summary>
        /// Takes the same set and offset as MoveSet below.
        /// </summary>
        bool CanMoveSet(SetCategory setCategory, Set set, int offSet);

        void MoveSet(SetCategory setCategory, Set set, int offSet);

        bool CanEdit(Configuration config);

        bool CanEdit(Set set);

        bool CanDelete(Configuration config);

        bool CanDelete(Set set);

        bool CanSaveSetTeleport(Set set);

        bool CanSaveConfiguration(Configuration config);

        /// <summary>
        /// Returns whether a confirmation is needed and hands the dialog's context back through
        /// ConfirmResult.
        /// </summary>
        bool NeedShowSaveSetConfirmDialog(ITreeNode uiTreeNode, BLEditSaveDataArg saveData, out SaveSetConfirmationContext ConfirmResult);

        /// <summary>
        /// The context is optional here but required by AddOneSet. PreAddOneSet returns the
        /// AddSetsContext that AddOneSet takes.
        /// </summary>
        bool CanAddOneSet(SetCategory setCategory, AddSetsContext context = null);

        AddSetsContext PreAddOneSet(SetCategory setCategory);

        void AddOneSet(SetCategory setCategory, AddSetsContext context);

        bool CanPreAddMultipleSets(SetCategory setCategory);

        /// <summary>
        /// Returns an AddSetsContext, while CanAddMultipleSets and AddMultipleSets take an
        /// AddMultipleSetsContext.
        /// </summary>
        AddSetsContext PreAddMultipleSets(SetCategory setCategory);

        bool CanAddMultipleSets(SetCategory setCategory, AddMultipleSetsContext context);

        /// <summary>
        /// Returns an int, unlike AddOneSet, which returns nothing.
        /// </summary>
        int AddMultipleSets(SetCategory setCategory, AddMultipleSetsContext context);

        bool CanPreCopyAndAssginSet(SetCategory setCategory, Set set);

        /// <summary>
        /// Returns the CopyAndAssignSetContext that CanCopyAndAssginSet and CopyAngAssginSet take.
        /// </summary>
        CopyAndAssignSetContext PreCopyAndAssginSetContext(SetCategory setCategory, Set set);

        bool PreCopyAndAssginSet(SetCategory setCategory, Set set);

        bool CanCopyAndAssginSet(SetCategory setCategory, CopyAndAssignSetContext context = null);

        bool CopyAngAssginSet(SetCategory setCategory, CopyAndAssignSetContext context);

        bool CanPreAddOneSetCopies(SetCategory setCategory, Set set);

        /// <summary>
        /// Returns the AddSetCopiesContext that CanAddOneSetCopies and AddOneSetCopies take.
        /// </summary>
        AddSetCopiesContext PreAddOneSetCopiesContext(SetCategory setCategory, Set set);

        bool PreAddOneSetCopies(SetCategory setCategory, Set set);

        bool CanAddOneSetCopies(SetCategory setCategory, AddSetCopiesContext context);

        int AddOneSetCopies(SetCategory setCategory, AddSetCopiesContext context);

        bool IsAutoSaveAfterAddedOneSetCopies(SetCategory setCategory);

        SetCategory GetParentSetCategoryByEmbeddedSetInTeleport(string embeddedSetName);

        IList<string> GetRefSetAviTypeList(IRecSet parentRecSet, string refFieldName);

        bool PreCanAssignSet(SetCategory setCategor);

        bool CanAssignSets(SetCategory setCategor, IList<Set> selectSetList);

        IList<Set> AssignSets(SetCategory setCategor, IList<Set> setList);

        bool PreCanCopySetFrom(SetCategory setCategor);

        bool CanCopySetFrom(SetCategory setCategor, IList<Set> selectSetList);

        void CopySetFrom(SetCategory setCategor, IList<Set> selectSetList);

        /// <summary>
        /// Two builders for a product family: one for the structure only and one for a full default
        /// configuration.
        /// </summary>
        Configuration CreateDefaultConfigurationStructure(ProductFamily productFamily);

        Configuration CreateDefaultConfiguration(ProductFamily productFamily);

        SelectSetContext GetSelectSetContext(ListField refField);

        void RefreshSelectSetContext(SelectSetContext context);

        Set GetNewlyCreatedTopSet(IList<RecordSummary> recordSummaries, Set originalSet);

        List<string> GetShareableSets(Configuration config);

        void UpdateTimeStamp(ITreeNode uiTreeNode, IList<RecordSummary> timestampList, BLEditSaveDataArg saveData);

        void UndoLastModify(ITreeNode uiTreeNode);

        /// <summary>
        /// Two overloads both return the key view password through an out parameter. The second
        /// also takes an archive password hash and returns one beside the Radio.
        /// </summary>
        Radio ReadRadioAchivedFile(string filePath, out string keyViewPassword);

        (Radio radio, byte[] archivePasswordHashBytes) ReadRadioAchivedFile(string filePath, out string keyViewPassword, byte[] archivePasswordHashBytes);

        EmConfiguration ReadAchivedFile(string filePath);

        void WriteArchivedFile(string filePath, object srcObject);

        /// <summary>
        /// keyViewPassword and archiveProtectionPass are optional, so a plain archive can be
        /// written without them.
        /// </summary>
        void WriteArchivedXctbFile(string filePath, object srcObject, string keyViewPassword = "", byte[] archiveProtectionPass = null);

        Set BuildRadioInfoSet(Radio radio);

        /// <summary>
        /// Two overloads reset invalid fields either across a BL document or within one top-level
        /// set. Both report through needCheckGUIPath.
        /// </summary>
        bool BatchResetInvaildFields(IList<InvalidResultItem> allAvailableResultItems, IBLDocument doc, out bool needCheckGUIPath);

        bool BatchResetInvaildFields(IList<InvalidResultItem> allAvailableResultItems, Set curTopSet, out bool needCheckGUIPath);

        XmlDocument BuildConfigReportDocument(KeyValuePair<Radio, Configuration> radioDetails);

        EmConfiguration ConvertDocument(IBLDocument doc, ConfigurationOriginalRadioInformation configurationOriginalRadioInformation);

        /// <summary>
        /// Splits the referring fields into UI-visible and UI-invisible lists through out
        /// parameters. It also reports whether another configuration refers to the sets.
        /// </summary>
        bool NeedShowReferenceConfirmDialog(SetCategory setCategory, IList<Set> setList, ObservableCollection<RefRelationSet> allRefRelationSets, out IList<IRefField> allRefFieldList_UIVisible, out IList<IRefField> allRefFieldList_UIInvisible, out bool isReferredByOtherConfiguration);

        void TryToBatchSetFieldValue(IEnumerable<KeyValuePair<IField, object>> changeDatas);

        /// <summary>
        /// needAutoCorrect defaults to false in both overloads. The second also takes the radio to
        /// load with mismatch options.
        /// </summary>
        IBLDocument OpenConfiguration(EmConfiguration config, bool needAutoCorrect = false);

        IBLDocument OpenConfiguration(EmConfiguration dBNode, RadioWithMismatchOptions radioToLoad, bool needAutoCorrect = false);

        Configuration LoadConfigurationByID(string id);

        Configuration LoadConfigurationByRadioID(string radioID);

        KeyValuePair<Radio, Configuration> LoadConfigurationWithDefaultSetByRadioId(string radioId);

        Set LoadTeleportSet(string id);

        Set LoadTeleportSetWithoutFieldsBuilding(string id);

        ObservableCollection<Set> GetSetsReferingThisSet(Set set);

        /// <summary>
        /// The next overload narrows by parent UUID, which is nullable.
        /// </summary>
        ObservableCollection<Set> GetSetSummaries(List<string> setTypeList);

        ObservableCollection<Set> GetSetSummaries(Guid? parentUuid, List<string> setTypeList);

        /// <summary>
        /// Looks a summary up by set type and name. The next overload looks it up by Guid.
        /// </summary>
        RecordSummary GetSetSummary(string setType, string setName);

        RecordSummary GetSetSummary(Guid guid);

        ObservableCollectionFast<Set> GetAssignSets(SetCategory setCategor);

        ObservableCollection<Configuration> GetConfigurations();

        ObservableCollection<Configuration> GetParentConfigurations(Guid setId);

        /// <summary>
        /// queryId is nullable.
        /// </summary>
        QueryCondition GetQueryCondition(Guid? queryId);

        void CheckOptionImpact(ITreeNode treeNode, IList<OptionsCollection> newOptions);

        /// <summary>
        /// loadDefaultSet must be given, while needAutoCorrect defaults to false here and in the
        /// two builders below.
        /// </summary>
        KeyValuePair<Radio, Configuration> BuildConfigurationWithRadio(EmConfiguration emConfig, Radio emRadio, RadioBase uiRadio, bool loadDefaultSet, bool needAutoCorrect = false);

        IRecord GetBLRecordByUUID(IBLDocument doc, string uuid);

        Configuration BuildConfigurationFromRadio(Radio emRadio, string filePath, bool needAutoCorrect = false);

        Configuration BuildConfigurationWithRadio(EmConfiguration emConfig, Radio emRadio, string filePath, bool needAutoCorrect = false);

        void RefreshUi(Configuration configuration);

        /// <summary>
        /// Returns whether the edit is valid. Through out parameters it hands back the field
        /// values, the summary and the error.
        /// </summary>
        bool ValidateWhenEditConfigurationColumn(Configuration oldConfig, object newValue, string editedFieldName,
            out IList<KeyValuePair<ConfigurationFieldType, object>> fieldValues, out ConfigurationViewSummary configEmSummary,
            out Pritatro.Common.CustomException.CommonException error);
    }
}
