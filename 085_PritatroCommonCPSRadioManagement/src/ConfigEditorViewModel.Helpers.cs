using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    /// <summary>
    /// The helpers the other parts of the view model call: whether the editor is the active main
    /// module, the top set of a category and whether it is dirty, and the voice data stored by phrase.
    /// </summary>
    public partial class ConfigEditorViewModel
    {
        private static readonly Dictionary<string, byte[]> _ttsVaFieldInfo = new Dictionary<string, byte[]>();

        // The keys of the navigation path's configuration and root crumbs (OnReloadMainViewRequested).
        private const string _configurationSection = "ConfigurationSection";
        private const string _rootSection = "RootSection";

        private bool IsConfigEditorActive()
        {
            return RuntimeInfo.ActiveMainModule == "ConfigurationEditor";
        }

        /// <summary>
        /// The active set of the category's top set category; null when there is none.
        /// </summary>
        private Set GetTopSet(SetCategory setCategory)
        {
            var topSetCategory = GetTopSetCategory(setCategory);
            return topSetCategory == null ? null : topSetCategory.ActiveSet;
        }

        private bool IsDirty(SetCategory setCategory)
        {
            var topSet = GetTopSet(setCategory);
            return topSet != null && topSet.IsDirty;
        }
    
        private bool IsLeavingGridEditorCancelled(SetCategory setCategory)
        {
            bool isEditable = true;
            return IsLeavingGridEditorCancelled(setCategory, ref isEditable);
        }

        /// <summary>
        /// An embedded category shown inside its parent set's editor (expand-embedded) is edited in
        /// that set's grid: leaving it with unsaved changes asks as leaving the set. isEditable
        /// comes back as whether the category's sets may be changed.
        /// </summary>
        private bool IsLeavingGridEditorCancelled(SetCategory setCategory, ref bool isEditable)
        {
            if (setCategory == null)
            {
                return false;
            }
            isEditable = setCategory.Editable;
            return setCategory.IsExpandEmbeddedSet && IsDirty(setCategory) && IsLeavingSetCancelled();
        }

        /// <summary>
        /// Asks what to do with the unsaved changes of the active top set and does it: save, save
        /// as a new set, or discard. Without confirmation the set is saved as it is. Returns true
        /// when the user cancels or the save fails, and then the set stays.
        /// </summary>
        private bool IsLeavingSetCancelled(bool isShowConfirmation = true)
        {
            Set topSet = GetTopSet(_configuration?.ActiveSetCategory);
            if (topSet == null || !topSet.IsDirty)
            {
                return false;
            }

            var context = new LeaveSetConfirmationContext(_configuration.ID);
            if (isShowConfirmation)
            {
                bool isRoot = GetTopSetCategory(_configuration.ActiveSetCategory).Name == Root;
                ShowLeaveSetConfirmationDialogRequest.Raise(new LeaveSetConfirmationViewModel(EventAggregator, context)
                {
                    Title = isRoot ? Resources.RMC_Title_LeaveSet_Root : Resources.RMC_Title_LeaveSet
                });
                if (!context.IsConfirmed)
                {
                    EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
                    return true;
                }
            }

            bool isDone;
            try
            {
                switch (context.Option)
                {
                    case LeaveSetOption.SaveAsNewSet:
                        isDone = DoPrepareSaveAsSetInConfiguration();
                        break;
                    case LeaveSetOption.Discard:
                        isDone = (bool)ServiceProxy.CommandHandler.DiscardSetCommand.Execute(topSet, false);
                        break;
                    default:
                        isDone = (bool)ServiceProxy.CommandHandler.SaveConfigEditorCommand.Execute(topSet);
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                isDone = false;
            }

            if (!isDone)
            {
                EventAggregator.GetEvent<LeavingSetCancelledEvent>().Publish(null);
            }
            return !isDone;
        }

        /// <summary>
        /// Saves the configuration (reduce-shareable-set mode) or the active set category; true
        /// when saved. isLeavingConfigurationEditor keeps the editor from being reopened after.
        /// </summary>
        private bool DoSaveConfiguration(bool isLeavingConfigurationEditor)
        {
            try
            {
                object target = RuntimeInfo.IsReduceShareableSetMode ? (object)_configuration : _configuration.ActiveSetCategory;
                return (bool)ServiceProxy.CommandHandler.SaveConfigEditorCommand.Execute(target, isLeavingConfigurationEditor);
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                return false;
            }
        }

        /// <summary>
        /// Saves the archive to its file, or first asks for a new file (save as). The archive's key
        /// view password and protection hash are kept.
        /// </summary>
        private bool DoSaveCpsConfiguration(bool isSaveAs)
        {
            string filePath = isSaveAs ? DoPrepareSaveAsArchive() : _workingConfigFilePath;
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            try
            {
                bool result = (bool)ServiceProxy.CommandHandler.SaveArchiveCommand.Execute(
                    _configuration, filePath, _workingArchiveInfo?.Guid, GetExistingKeyViewPassword(), GetExistingArchiveProtectionPassHash());
                if (result && isSaveAs)
                {
                    _workingConfigFilePath = filePath;
                }
                return result;
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                return false;
            }
        }

        /// <summary>
        /// Access permissions apply to the sets of a real shareable category edited on its own.
        /// </summary>
        private static bool ArePermissionsApplicable(SetCategory setCategory)
        {
            return setCategory != null && setCategory.IsShareable && !setCategory.IsExpandEmbeddedSet && !setCategory.IsFake;
        }

        /// <summary>
        /// The category named name among setCategory and its parents; else the top set category of
        /// that name; else setCategory.
        /// </summary>
        private SetCategory GetAncestialSetCategory(SetCategory setCategory, string name)
        {
            for (var current = setCategory; current != null; current = current.ParentSetCategory)
            {
                if (current.Name == name)
                {
                    return current;
                }
            }
            return _configuration.TopSetCategories.FirstOrDefault(x => x.Name == name) ?? setCategory;
        }

        /// <summary>
        /// Whether the path's first section names the top set category being edited.
        /// </summary>
        private bool IsActiveTargetSet(RfGuiPath guiPath)
        {
            var paths = guiPath?.ArrayFieldPath;
            if (paths == null || paths.Length == 0)
            {
                return false;
            }
            var topSetCategory = GetTopSetCategory(_configuration.ActiveSetCategory);
            return topSetCategory != null && topSetCategory.Name == paths[0].Split(':')[0];
        }

        /// <summary>
        /// Sends the navigation path: the configuration, the root, then each category from the top
        /// set down to the active one ("Name"), and the set shown in fields ("Name:ID").
        /// </summary>
        private void UpdatePathSections()
        {
            if (!IsConfigEditorActive() || _configuration == null)
            {
                return;
            }

            var pathSections = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(_configurationSection, _configuration.Name),
            };
            var categories = new List<SetCategory>();
            for (var current = _configuration.ActiveSetCategory; current != null; current = current.ParentSetCategory)
            {
                categories.Insert(0, current);
            }
            if (categories.Count == 0 || categories[0].Name != Root)
            {
                var root = _configuration.TopSetCategories.FirstOrDefault(x => x.Name == Root);
                if (root != null)
                {
                    pathSections.Add(new KeyValuePair<string, string>(_rootSection, root.UIName));
                }
            }
            foreach (var category in categories)
            {
                pathSections.Add(new KeyValuePair<string, string>(category.Name == Root ? _rootSection : category.Name, category.UIName));
            }
            var activeSet = _configuration.ActiveSetCategory?.ActiveSet;
            if (IsShowingFields && activeSet != null)
            {
                pathSections.Add(new KeyValuePair<string, string>(_configuration.ActiveSetCategory.Name + ":" + activeSet.ID, activeSet.Name));
            }
            NavigationHelper.UpdateNavigationPath(pathSections);
        }

        /// <summary>
        /// Sends the information text to report (null clears it).
        /// </summary>
        private void ReportInformation(string information = null)
        {
            EventAggregator.GetEvent<ReportInformationRequestedEvent>().Publish(information);
        }

        private void HandleReport(RadioBase radio)
        {
            ServiceProxy.CommandHandler.PrepareReportsCommand.Execute(new List<RadioBase> { radio });
        }
    
        /// <summary>
        /// Puts the file first in the recently opened files.
        /// </summary>
        private static void AddFileToRecentlyOpenedFiles(string filePath)
        {
            var files = UserConfig.Settings.RecentlyOpenedFiles ?? new System.Collections.Specialized.StringCollection();
            files.Remove(filePath);
            files.Insert(0, filePath);
            UserConfig.Settings.RecentlyOpenedFiles = files;
            UserConfig.Settings.Save();
        }

        private static void TryRemoveFileFromRecentlyOpenedFiles(string filePath)
        {
            var files = UserConfig.Settings.RecentlyOpenedFiles;
            if (files != null && files.Contains(filePath))
            {
                files.Remove(filePath);
                UserConfig.Settings.Save();
            }
        }
    
        /// <summary>
        /// Shows the editor with the configuration the item names: an opened archive (its Guid), a
        /// radio's working configuration, a configuration, or the one a compare result refers to.
        /// </summary>
        private void OnShowConfigurationEditorRequested(object item)
        {
            try
            {
                if (item is Guid archiveId)
                {
                    _workingArchiveInfo = CpsOperation.Instance.QueryArchiveInfo(archiveId);
                    _workingConfigFilePath = _workingArchiveInfo?.FilePath;
                    Configuration = _workingArchiveInfo?.UiConfiguration;
                }
                else if (item is RadioBase radio)
                {
                    Configuration = ServiceProxy.ConfigEditorService.LoadConfigurationByID(radio.WorkingConfigurationUuid.ToString());
                }
                else if (item is Configuration configuration)
                {
                    Configuration = configuration.BLDocument != null
                        ? configuration
                        : ServiceProxy.ConfigEditorService.LoadConfigurationByID(configuration.ID.ToString());
                }
                else if (item is CompareResultViewInfoItem compareItem)
                {
                    Configuration = ServiceProxy.ConfigEditorService.LoadConfigurationByID(compareItem.Cache.ConfigID);
                }

                CommandProxy.NavigateToMainModuleCommand.Execute("ConfigurationEditor");
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }
    }
}
