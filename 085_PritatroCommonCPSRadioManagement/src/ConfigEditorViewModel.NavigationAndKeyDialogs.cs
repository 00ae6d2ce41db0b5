/*
 * Partial view-model code for the configuration editor that answers navigation and dialog events.
 * It moves the editor to a location described by a GUI path, activates a set category, reloads the
 * configuration or a main view, and opens the add/edit key dialogs. Each handler first checks
 * IsConfigEditorActive and then changes only the shared _configuration state (ActiveSetCategory,
 * ActiveSet, ActiveFieldName) and IsShowingFields. After every assignment to ActiveSetCategory the
 * path walk reads the property back and stops if the change did not take effect. Errors go to
 * ExceptionHandler, except configuration access errors, which propagate.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.RASKey;
using Pritatro.CommonCPS.RadioManagement.PrivacyKey;
using Pritatro.CommonCPS.RadioManagement.OTAPKey;
using Pritatro.CommonCPS.RadioManagement.Set;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SymmetricKey;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Infrastructure = Pritatro.CommonCPS.RadioManagement.Infrastructure;
using RadioMgmtControl = Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.Common.LegacyCustomException;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// View model for configration editor
    /// </summary>
    public partial class ConfigEditorViewModel : ContainerViewModelBase<Object>
    {
        #region Interaction request

        #region Request handler

        /// <summary>
        /// Walks the GUI path from its top-level set category down through nested collection
        /// fields, selecting sets, fields, rows or cells on the way, and reports success through
        /// guiPath.Parameter.
        /// </summary>
        private void OnGoToInvalidItemRequested(RfGuiPath guiPath)
        {
            // Parameter is the result flag. Every early return and every caught failure leaves it
            // false, and only a walk that reaches the end of the method sets it to true.
            guiPath.Parameter = false;

            if (!IsConfigEditorActive())
            {
                return;
            }

            // The grid editor of the currently active category must be left first. If the user
            // cancels that, nothing moves.
            if (IsLeavingGridEditorCancelled(_configuration.ActiveSetCategory))
            {
                return;
            }

            // Unsaved changes in the current set only need confirming when the target lies in
            // another set.
            if (!IsActiveTargetSet(guiPath) && IsDirty(_configuration.ActiveSetCategory)
                && IsLeavingSetCancelled())
            {
                return;
            }
            try
            {
                // Each element has the form "Name" or "Name:Id", with the name first and an
                // optional set ID, row or cell key after the colon.
                string[] paths = guiPath.ArrayFieldPath;
                SetCategory lastSetCategory = null;
                for (int pathIndex = 0; pathIndex < paths.Length; pathIndex++)
                {
                    var pathSection = paths[pathIndex].Split(':');
                    // A name that matches a top-level category restarts the walk there. Any other
                    // name is treated as a field of the active set of lastSetCategory.
                    var featureCategory = _configuration.TopSetCategories
                        .FirstOrDefault(x => x.Name == pathSection[0]);
                    if (featureCategory != null)
                    {
                        // An exception thrown by this access check reaches the catch below, where
                        // only a ConfigNonGlobalConfigAccessIssue error is rethrown rather than
                        // turned into a path error.
                        if (featureCategory.Sets.Count == 1 &&
                            ConfigEditorUtility.IsShareableSet(featureCategory.Name))
                        {
                            var serverAccessor = ServerAccessor.GetInstance(true, false);
                            serverAccessor.CheckAccessForShareableSetResource(featureCategory.Sets[0].ID.ToString(),
                                "view");
                        }

                        if (paths.Length == 1)
                        {
                            // Reading the property back shows whether the setter accepted the
                            // change. If it kept its old value, the walk ends with Parameter still
                            // false.
                            _configuration.ActiveSetCategory = featureCategory;
                            if (featureCategory != _configuration.ActiveSetCategory)
                            {
                                return;
                            }
                        }
                        else
                        {
                            lastSetCategory = featureCategory;
                        }
                    }
                    else if (lastSetCategory?.ActiveSet != null)
                    {
                        // First throws when the active set has no field of that name, which the
                        // catch reports as a missing GUI path. The as-cast yields null for fields
                        // that are not collection fields.
                        var setFieldCategory = lastSetCategory.ActiveSet.Fields
                            .First(x => x.Name == pathSection[0]) as CollectionField;

                        // A plain field, or a collection field named without a key, ends up as the
                        // focused field of the displayed set.
                        if (setFieldCategory?.SetCategory == null || pathSection.Length == 1)
                        {
                            _configuration.ActiveSetCategory = lastSetCategory;
                            if (lastSetCategory != _configuration.ActiveSetCategory)
                            {
                                return;
                            }
                            if (_configuration.ActiveSetCategory.ActiveSet != null)
                            {
                                _configuration.ActiveSetCategory.ActiveSet.ActiveFieldName = pathSection[0];
                            }
                            IsShowingFields = true;
                        }
                        else
                        {
                            // The field's editor control is looked up by name inside the set
                            // editor for this category and teleport mode, so the path can reach
                            // into grid and list-box editors.
                            var control = ((FrameworkElement)RadioMgmtControl.SetEditorLibrary.
                                GetSetEditor(lastSetCategory.Name, lastSetCategory.TelePortMode))
                                .FindName(setFieldCategory.Name);
                            if ((control is RadioMgmtControl.RMEmbeddedSetFieldEditor controlEmbeddedSet && controlEmbeddedSet.IsInGridEditingOnly)
                                || control is RadioMgmtControl.RMListBoxFieldEditor)
                            {
                                // With a keyed element second from the end, the last path element
                                // is passed whole as the cell argument. For example, ["Top:3",
                                // "Grid:R1", "Col"] selects cell "Col" of row "R1", and the break
                                // keeps "Col" from being walked as a path of its own.
                                if (pathIndex == paths.Length - 2 && pathSection.Length == 2)
                                {
                                    _configuration.ActiveSetCategory = lastSetCategory;
                                    if (lastSetCategory != _configuration.ActiveSetCategory)
                                    {
                                        return;
                                    }
                                    _configuration.ActiveSetCategory.ActiveSet.ActiveFieldName = pathSection[0];
                                    IsShowingFields = true;
                                    if (control is RadioMgmtControl.RMEmbeddedSetFieldEditor embeddedSetFieldEditor)
                                    {
                                        embeddedSetFieldEditor.SetActiveCell(pathSection[1], paths[pathIndex + 1]);
                                    }
                                    else
                                    {
                                        ((RadioMgmtControl.RMListBoxFieldEditor)control).SetActiveField(pathSection[1], paths[pathIndex + 1]);
                                    }
                                    // The remaining path elements have been handed to the editor
                                    // control, so the loop stops here.
                                    break;
                                }
                                else if (pathIndex == paths.Length - 1 && pathSection.Length == 2)
                                {
                                    // A keyed element that is last in the path selects a whole row
                                    // of the grid or list box, not a cell.
                                    _configuration.ActiveSetCategory = lastSetCategory;
                                    if (lastSetCategory != _configuration.ActiveSetCategory)
                                    {
                                        return;
                                    }
                                    _configuration.ActiveSetCategory.ActiveSet.ActiveFieldName = pathSection[0];
                                    IsShowingFields = true;

                                    if (control is RadioMgmtControl.RMEmbeddedSetFieldEditor controlRow)
                                    {
                                        controlRow.SetActiveRow(pathSection[1]);
                                    }
                                    else
                                    {
                                        ((RadioMgmtControl.RMListBoxFieldEditor)control).SetActiveRow(pathSection[1]);
                                    }

                                    break;
                                }
                            }
                            else
                            {
                                // Any other collection field descends into its own set category
                                // for the next element.
                                lastSetCategory = setFieldCategory.SetCategory;
                            }
                        }
                    }

                    // Trace for ["Top:3", "Child:9"]: step 0 makes Top the lastSetCategory and
                    // selects its set 3; step 1 descends to Child's category; here, as the last
                    // element, that category is activated and set 9 becomes its active set.
                    if (pathSection.Length == 2)
                    {
                        // Only the final keyed element activates a category. Intermediate elements
                        // just choose the active set that the next element's field lookup reads.
                        if (pathIndex == paths.Length - 1)
                        {
                            if (paths.Length > 1)
                            {
                                _configuration.ActiveSetCategory = lastSetCategory;

                                if (lastSetCategory != _configuration.ActiveSetCategory)
                                {
                                    return;
                                }
                            }
                            if (_configuration.ActiveSetCategory != null)
                            {
                                // Refresh runs before the ID lookup so the Sets list is current;
                                // First throws if no set has that ID.
                                _configuration.ActiveSetCategory.Refresh();
                                _configuration.ActiveSetCategory.ActiveSet = _configuration.ActiveSetCategory.Sets
                                    .First(x => x.ID.ToString() == pathSection[1]);
                            }
                            IsShowingFields = true;
                        }
                        else
                        {
                            if (lastSetCategory == null)
                            {
                                // A keyed intermediate element needs a parent category to select a
                                // set in. Without one, the walk throws, and the catch reports this
                                // as a missing path.
                                throw new LegacyCommonException(CommonErrorCode.BrokenWorkflow, "parentSetCategory");
                            }

                            lastSetCategory.Refresh();
                            //For optional manual/adhoc fake categories, if there is only one set, set it to active set directly
                            if (lastSetCategory.IsFake && !guiPath.IsExactFakePath && lastSetCategory.Sets.Count == 1)
                            {
                                // The single set is taken without comparing IDs, so the ID in a
                                // non-exact path to such a category is ignored.
                                lastSetCategory.ActiveSet = lastSetCategory.Sets[0];
                            }
                            else
                            {
                                lastSetCategory.ActiveSet = lastSetCategory.Sets.First(x => x.ID.ToString() == pathSection[1]);
                            }
                        }
                    }

                    // Handle reduce-shareable-set-mode
                    if (RuntimeInfo.IsReduceShareableSetMode && lastSetCategory != null && lastSetCategory.IsTopSet)
                    {
                        // For non-incoming sets and non-adhoc sets, set root as active set.
                        if (!lastSetCategory.Visible
                            || (lastSetCategory.ActiveSet != null && !lastSetCategory.ActiveSet.IsVisible))
                        {
                            // In this mode a hidden top-level category or a hidden set sends the
                            // editor to the first set of the root category, and the rest of the
                            // path is dropped.
                            _configuration.ActiveSetCategory = _configuration.TopSetCategories
                                .First(x => x.Name == ConfigEditorConst.RootSet);
                            _configuration.ActiveSetCategory.ActiveSet = _configuration.ActiveSetCategory.Sets[0];
                            break;
                        }
                    }
                }

                // Reached only when the loop finishes or breaks without returning early.
                guiPath.Parameter = true;
            }
            catch (Exception ex)
            {
                // Adjust and re-throw none global config access issue exception.
                if (ex is LegacyCommonException ce && ce.ErrorCode == (int)CommonErrorCode.ConfigNonGlobalConfigAccessIssue)
                {
                    // A bare throw keeps the original stack trace for the caller.
                    throw;
                }
                // Any other failure in the walk, including a First lookup that finds nothing or a
                // failed cast, is reported as one generic error for a GUI path that does not
                // exist.
                ExceptionHandler.Receive(new LegacyCommonException(CommonErrorCode.GuiPathNotExist,
                    "GUI Path does not exist."));
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "<Pending>")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "<Pending>")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "<Pending>")]
        private void OnGoToSetFieldRequested(object[] payload)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            // Element 0 of the payload must be a SetCategory, or the cast throws. Any further
            // elements are ignored.
            _configuration.ActiveSetCategory = (SetCategory)payload[0];
            IsShowingFields = true;
        }

        private void OnReloadConfigurationRequested(object payload)
        {
            // The ID is read before Configuration is cleared so that the same configuration can
            // still be loaded again.
            var configId = _configuration.ID.ToString();
            Configuration = null;

            try
            {
                // If loading fails, the error is passed to ExceptionHandler and Configuration
                // stays null.
                Configuration = ServiceProxy.ConfigEditorService.LoadConfigurationByID(configId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }

        }

        public override void OnReloadMainViewRequested(string mainViewId)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }

            // Reloading a view needs the server unless the application runs in demo mode.
            if (!RuntimeInfo.IsConnected && RuntimeInfo.OperationMode != OperationMode.Demo)
            {
                ExceptionService.Receive(new LegacyCommonException(CommonErrorCode.ServerIsDown));
                return;
            }
            // This ID leaves the editor and navigates to the Configuration main module.
            if (mainViewId == _configurationSection)
            {
                CommandProxy.NavigateToMainModuleCommand.Execute("Configuration");
                return;
            }

            // A null or empty ID is treated as a request for the root section, and the category
            // named Root becomes active.
            if (mainViewId == _rootSection || string.IsNullOrEmpty(mainViewId))
            {
                _configuration.ActiveSetCategory = _configuration.TopSetCategories
                    .First(x => x.Name == Root);

                return;
            }

            // Any other ID names a set category, optionally followed by ":" and a key.
            ReloadMainViewGenerally(mainViewId);
        }


        private void ReloadMainViewGenerally(String mainViewId)
        {
            // The part before the first colon names the category to show. A second part only
            // switches to field view.
            var mainViewIds = mainViewId.Split(':');
            if (!mainViewIds.Any())
            {
                throw new ArgumentOutOfRangeException(nameof(mainViewId));
            }

            //parent container displayed firstly
            var activeSetCategory = GetAncestialSetCategory(_configuration.ActiveSetCategory, mainViewIds[0]);

            // With an ID such as "Name:Key", the category is activated and its fields are shown,
            // skipping the access check and the root handling below.
            if (mainViewIds.Length >= 2)
            {
                _configuration.ActiveSetCategory = activeSetCategory;
                IsShowingFields = true;
                return;
            }

            // Viewing a shareable category of real, non-embedded sets needs view access to each of
            // its sets. A failure from the check propagates.
            if (activeSetCategory.IsShareable && !activeSetCategory.IsExpandEmbeddedSet && !activeSetCategory.IsFake)
            {
                var shareResourceIds = activeSetCategory.Sets.Select(@set => @set.ID.ToString()).ToList();
                ServiceProxy.LocalService.CheckAccessForShareableSetResources(shareResourceIds, "view");
            }

            SetCategory rootSetCategory = null;

            // For a top-level category the root category is activated first, using an exact
            // ordinal comparison of the name.
            if (activeSetCategory.IsTopSet)
            {
                rootSetCategory = _configuration.TopSetCategories
                    .First(x => Root.Equals(x.Name, StringComparison.Ordinal));
                _configuration.ActiveSetCategory = rootSetCategory;
            }

            //Keep fileds displayed if reload rootview by erase request
            var keepFieldsDisplayed = activeSetCategory.IsTopSet && _configuration.ActiveSetCategory == rootSetCategory;

            // For a non-top category, showSetFields and reloadParentSet are opposites taken from
            // the category that is active at this point, not from activeSetCategory.
            var showSetFields = false;
            if (!activeSetCategory.IsTopSet && _configuration.ActiveSetCategory != null)
            {
                showSetFields = _configuration.ActiveSetCategory.IsExpandEmbeddedSet;
            }

            // When no category is active, both flags stay false and neither branch below changes
            // the view.
            var reloadParentSet = false;
            if (!activeSetCategory.IsTopSet && _configuration.ActiveSetCategory != null)
            {
                reloadParentSet = !_configuration.ActiveSetCategory.IsExpandEmbeddedSet;
            }

            // An expanded embedded category is shown as the focused field of its parent's active
            // set, rather than as a set list of its own.
            if (showSetFields)
            {
                activeSetCategory.ParentSetCategory.ActiveSet.ActiveFieldName = activeSetCategory.Name;
                _configuration.ActiveSetCategory = activeSetCategory.ParentSetCategory;
                IsShowingFields = true;
                return;
            }
            // keepFieldsDisplayed is true only when activating the root above succeeded. The
            // category then becomes active with IsShowingFields set to false.
            if (keepFieldsDisplayed || reloadParentSet)
            {
                _configuration.ActiveSetCategory = activeSetCategory;
                IsShowingFields = false;
            }
        }
        /// <summary>
        /// Every dialog handler below follows the same pattern: ignore the event while the editor
        /// is inactive, otherwise raise the matching interaction request with a new view model.
        /// </summary>
        private void OnShowAddPrivacyKeyDialogRequested(AddPrivacyKeyContext addPrivacyKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            // The dialog view model receives the shared event aggregator and command handler
            // together with the context from the event. Its title comes from localized resources.
            ShowAddPrivacyKeyDialogRequest.Raise(new AddPrivacyKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, addPrivacyKeyContext)
            { Title = Resources.Add_Privacy_Key });
        }
        /// <summary>
        /// Same flow as the add dialog, but the context carries the privacy key being edited.
        /// </summary>
        private void OnShowEditPrivacyKeyDialogRequested(EditPrivacyKeyContext editKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            ShowEditPrivacyKeyDialogRequest.Raise(new EditPrivacyKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, editKeyContext)
            { Title = Resources.Edit_Privacy_Key });
        }
        /// <summary>
        /// Opens the OTAP key edit dialog with the context passed in by the event.
        /// </summary>
        private void OnShowEditOTAPKeyDialogRequested(EditOTAPKeyContext editKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            ShowEditOTAPKeyDialogRequest.Raise(new EditOTAPKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, editKeyContext)
            { Title = Resources.Edit_OTAP_Key });
        }
        /// <summary>
        /// Same pattern for adding a RAS key, with its own interaction request and resource title.
        /// </summary>
        private void OnShowAddRASKeyDialogRequested(AddRASKeyContext addRASKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            ShowAddRASKeyDialogRequest.Raise(new AddRASKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, addRASKeyContext)
            { Title = Resources.Add_RAS_Key });
        }
        /// <summary>
        /// Opens the RAS key edit dialog with the context passed in by the event.
        /// </summary>
        private void OnShowEditRASKeyDialogRequested(EditRASKeyContext editKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            ShowEditRASKeyDialogRequest.Raise(new EditRASKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, editKeyContext)
            { Title = Resources.Edit_RAS_Key });
        }
        /// <summary>
        /// Same pattern for adding a symmetric key.
        /// </summary>
        private void OnShowAddSymmetricKeyDialogRequested(AddSymmetricKeyContext addSymmetricKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            ShowAddSymmetricKeyDialogRequest.Raise(new AddSymmetricKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, addSymmetricKeyContext)
            { Title = Resources.Add_Symmetric_Key });
        }
        /// <summary>
        /// Opens the symmetric key edit dialog. Like the other key handlers, it does nothing while
        /// the editor is inactive.
        /// </summary>
        private void OnShowEditSymmetricKeyDialogRequested(EditSymmetricKeyContext editKeyContext)
        {
            if (!IsConfigEditorActive())
            {
                return;
            }
            ShowEditSymmetricKeyDialogRequest.Raise(new EditSymmetricKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, editKeyContext)
            { Title = Resources.Edit_Symmetric_Key });
        }


        #endregion

        #endregion
    }
}
