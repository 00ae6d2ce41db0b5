/*
 * Provides a zone set category that adds two commands: one fills voice-announcement references on
 * every zone and on each channel its zone items point to, and the other clears them. Adding and
 * copying from other sets are vetoed once a single-instance category has reached its maximum. Each
 * time a command property is read, it builds a new RM or CPS variant depending on
 * RuntimeInfo.IsOperationModeSingle, and both variants share the same fill or clear helper. The RM
 * variants refuse to run on a dirty document, save after a change, and undo and rethrow on
 * failure. The CPS variants only rebuild the sets. Both commands can run only when the first set
 * of the "VoiceAnnouncement" category is editable for that command.
 */
using BL.Core.Interface;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class SetCategoryZoneNormalPcr : SetCategoryWeakTypeNormal
    {
        public SetCategoryZoneNormalPcr(IRecSet recSet)
            : base(recSet)
        {
        }

        /// <summary>
        /// A new command object is built on every read. RaisePropertyChanged re-announces this
        /// property, so bindings pick up the variant for the current operation mode.
        /// </summary>
        public CommandField SetVoiceFileCommand
        {
            get
            {
                if (RuntimeInfo.IsOperationModeSingle)
                {
                    return new SetZoneChannelVoiceFileCpsCommand(this);
                }
                return new SetZoneChannelVoiceFileRMCommand(this);
            }
        }

        public CommandField ClearVoiceFileCommand
        {
            get
            {
                if (RuntimeInfo.IsOperationModeSingle)
                {
                    return new ClearZoneChannelVoiceFileCpsCommand(this);
                }
                return new ClearZoneChannelVoiceFileRMCommand(this);
            }
        }

        /// <summary>
        /// Runs the base refresh first, then raises both command properties so bound controls fetch
        /// fresh command instances.
        /// </summary>
        public override void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.RefreshInvisibleRigion)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            RaisePropertyChanged("SetVoiceFileCommand");
            RaisePropertyChanged("ClearVoiceFileCommand");
        }

        /// <summary>
        /// Keeps the base result but forces false once the category is single-instance and already
        /// holds its maximum number of sets.
        /// </summary>
        public override bool CanAddOneSet(AddSetsContext context)
        {
            bool flag = base.CanAddOneSet(context);
            if (flag && ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// The same single-instance limit blocks copying a set in from elsewhere.
        /// </summary>
        public override bool PreCanCopySetFrom()
        {
            bool flag = base.PreCanCopySetFrom();
            if (flag && ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(this))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Non-editable sets never allow copies; for editable ones the answer comes from the set's
        /// BL record.
        /// </summary>
        public override bool CanPreAddOneSetCopies(Set set)
        {
            bool ret = false;
            if (!set.IsEditable)
            {
                return ret;
            }
            return ConfigEditorUtility.CanAddLocalSetCopies(set.BLRecord);
        }

        /// <summary>
        /// Added copies are not saved automatically, so the user saves them explicitly.
        /// </summary>
        public override bool IsAutoSaveAfterAddedOneSetCopies()
        {
            return false;
        }

        /// <summary>
        /// True only when the zone category has sets, a VoiceAnnouncement category has at least one
        /// set, and that first set is editable for commandName. First() throws if no top category
        /// is named VoiceAnnouncement.
        /// </summary>
        private static bool CanExecuteVoiceFile(SetCategory zoneSetCategory, string commandName)
        {
            bool ret = false;
            if (zoneSetCategory.Sets.Any())
            {
                Configuration configuration = ConfigEditorUtility.GetConfiguration(zoneSetCategory);
                SetCategory VASetCategory = configuration.TopSetCategories.Where(rc => rc.Name == "VoiceAnnouncement").First();
                if (VASetCategory.Sets.Any()) //Has Va files added.
                {
                    var configurationSet = VASetCategory.Sets[0].BLRecord;
                    ret = RadioFeatureOperationFactory.GetSpecialOperationInstance().IsEditable(configurationSet, commandName);
                }
            }
            return ret;
        }

        /// <summary>
        /// Base for the fill command. It holds the zone category, and its shared static helper does
        /// the actual filling for both variants.
        /// </summary>
        private abstract class SetZoneChannelVoiceFileCommand : CommandField
        {
            protected SetCategory _zoneSetCategory;
            protected SetZoneChannelVoiceFileCommand(SetCategory zoneSetCategory)
            {
                _zoneSetCategory = zoneSetCategory;
            }

            public override bool IsVisible
            {
                get
                {
                    // Hidden when the configuration has no voice-announcement category or that
                    // category is not visible.
                    return VaSetCategory != null && VaSetCategory.Visible;
                }
            }

            protected SetCategory VaSetCategory
            {
                get
                {
                    // Looked up again on every read from the zone category's parent configuration,
                    // so it follows changes there.
                    return VoiceFieldPcrUtility.GetVaSetCategory(_zoneSetCategory.Parent as Configuration);
                }
            }

            public override bool CanExecute(object parameter)
            {
                // Short-circuits, so a hidden command never reaches the base check or the
                // editability lookup.
                bool ret = this.IsVisible && base.CanExecute(parameter) && CanExecuteVoiceFile(_zoneSetCategory, "SetVoiceFileCommand");
                return ret;
            }

            /// <summary>
            /// Maps each voice-announcement reference field to a name converted from its owner's
            /// alias. The zone fields come first, then the fields of the channels its items select.
            /// </summary>
            protected static void SetZoneChannelVoiceFile(SetCategory zoneSetCategory, SetCategory VaSetCategory)
            {
                Dictionary<IRefField, string> conversionMap = new Dictionary<IRefField, string>();
                foreach (IRecord zoneRecord in zoneSetCategory.RecSet)
                {
                    IRefField zoneRefField = (IRefField)zoneRecord["ZP_ZVFNLITEM"];
                    string zoneAlias = ((IStrField)zoneRecord["ZP_ZONEALIAS"]).StrValue();
                    // Zone fields are added without a check. Channel fields are checked first, so
                    // a channel selected by several zone items keeps the name from its first
                    // occurrence.
                    conversionMap.Add(zoneRefField, VoiceFieldPcrUtility.ConverToVaName(zoneAlias));

                    IRecSet zoneItemRecSet = (IRecSet)zoneRecord.GetChild("ZoneItems");
                    foreach (IRecord zoneItemRecord in zoneItemRecSet)
                    {
                        IRefField channelRefField = (IRefField)zoneItemRecord["ZP_PERSIT"];
                        // Zone items that select no channel contribute nothing.
                        if (channelRefField.SelRecord != null)
                        {
                            IRefField channelVaRefField = (IRefField)channelRefField.SelRecord["CP_CVFNLITEM"];
                            string channelAlias = ((IStrField)channelRefField.SelRecord["CP_CNVPERSALIAS"]).StrValue();
                            if (!conversionMap.ContainsKey(channelVaRefField))
                            {
                                conversionMap.Add(channelVaRefField, VoiceFieldPcrUtility.ConverToVaName(channelAlias));
                            }

                        }
                    }
                }

                // Adds a voice-announcement set when none exists, so that Sets[0] below is valid.
                if (!VaSetCategory.Sets.Any())
                {
                    (VaSetCategory as SetCategoryOpBase).AddOneSet();
                }

                // Makes sure a file exists for each name, then assigns them. Keys and Values are
                // read from the same unmodified dictionary, so the two lists come out in matching
                // order and each field receives its own name.
                VoiceFieldPcrUtility.MakeSureVaFilesAdded(VaSetCategory.Sets[0], conversionMap.Values.ToList());
                VoiceFieldPcrUtility.SetFieldValueToVaFile(conversionMap.Keys.ToList(), conversionMap.Values.ToList(), VaSetCategory.Sets[0]);
            }
        }

        private class SetZoneChannelVoiceFileRMCommand : SetZoneChannelVoiceFileCommand
        {
            public SetZoneChannelVoiceFileRMCommand(SetCategory zoneSetCategory)
                : base(zoneSetCategory)
            {
            }

            /// <summary>
            /// A dirty document is rejected with a notice first, so the save below holds only the
            /// changes made by this command.
            /// </summary>
            public override void Execute(object parameter)
            {
                if (!_zoneSetCategory.Sets.Any())
                {
                    return;
                }

                if (_zoneSetCategory.RecSet.Document.IsDocumentDirty())
                {
                    InteractionFactory.GetInstance().ShowNotificationDialog(Resources.RMC_Notify_SetDirty, Resources.RMC_Title_SaveSet);
                    return;
                }

                SetCategoryZoneNormalPcr.SetZoneChannelVoiceFileCommand.SetZoneChannelVoiceFile(_zoneSetCategory, VaSetCategory);

                // The document is dirty here only if the helper changed a value; otherwise nothing
                // is saved.
                if (_zoneSetCategory.RecSet.Document.IsDocumentDirty())
                {
                    try
                    {
                        ConfigEditorServiceFactory.Instance.SaveChange(_zoneSetCategory);
                        // Clearing before Refresh forces the sets to be rebuilt from the saved
                        // records. First() then needs at least one set after the rebuild.
                        _zoneSetCategory.Sets.Clear();
                        _zoneSetCategory.Refresh();
                        SetEditorUpdateNotifier.OnSavedSet(_zoneSetCategory.Sets.First());
                    }
                    catch
                    {
                        // If saving or rebuilding fails, the last modification is undone and the
                        // sets are refreshed before rethrowing.
                        ConfigEditorServiceFactory.Instance.UndoLastModify(_zoneSetCategory);
                        _zoneSetCategory.Refresh();
                        throw;
                    }
                }
            }
        }

        private class SetZoneChannelVoiceFileCpsCommand : SetZoneChannelVoiceFileCommand
        {
            public SetZoneChannelVoiceFileCpsCommand(SetCategory zoneSetCategory)
                : base(zoneSetCategory)
            {
            }

            /// <summary>
            /// Works on the open document without the dirty check or a save, and only rebuilds the
            /// sets when something changed.
            /// </summary>
            public override void Execute(object parameter)
            {
                if (!_zoneSetCategory.Sets.Any())
                {
                    return;
                }

                SetCategoryZoneNormalPcr.SetZoneChannelVoiceFileCommand.SetZoneChannelVoiceFile(_zoneSetCategory, VaSetCategory);

                if (_zoneSetCategory.RecSet.Document.IsDocumentDirty())
                {
                    _zoneSetCategory.Sets.Clear();
                    _zoneSetCategory.Refresh();
                }
            }
        }

        /// <summary>
        /// Base for the clear command. It walks the same zone and channel fields as the fill
        /// command and resets each one.
        /// </summary>
        private abstract class ClearZoneChannelVoiceFileCommand : CommandField
        {
            protected SetCategory _zoneSetCategory;
            protected ClearZoneChannelVoiceFileCommand(SetCategory zoneSetCategory)
            {
                _zoneSetCategory = zoneSetCategory;
            }

            public override bool IsVisible
            {
                get
                {
                    // The same visibility rule as the fill command: the voice-announcement
                    // category must exist and be visible.
                    return VaSetCategory != null && VaSetCategory.Visible;
                }
            }

            private SetCategory VaSetCategory
            {
                get
                {
                    return VoiceFieldPcrUtility.GetVaSetCategory(_zoneSetCategory.Parent as Configuration);
                }
            }

            public override bool CanExecute(object parameter)
            {
                bool ret = this.IsVisible && base.CanExecute(parameter) && CanExecuteVoiceFile(_zoneSetCategory, "ClearVoiceFileCommand");
                return ret;
            }

            /// <summary>
            /// Resets a field to its first prepend key and marks the document modified, but only
            /// when the field is not already at a prepend value. A field that is already cleared is
            /// left as it is, and the document stays clean.
            /// </summary>
            protected static void ClearVa(IRefField zoneVaField)
            {
                if (!zoneVaField.IsCurValuePrependValue)
                {
                    zoneVaField.Document.SetModifyFlag();
                    zoneVaField.Value = zoneVaField.PrependKeys[0];
                }
            }

            /// <summary>
            /// A channel selected by several zone items is visited several times; after the first
            /// visit the ClearVa check makes each later visit a no-op.
            /// </summary>
            protected static void ClearZoneChannelVoiceFile(SetCategory zoneSetCategory)
            {
                foreach (IRecord zoneRecord in zoneSetCategory.RecSet)
                {
                    IRefField zoneRefField = (IRefField)zoneRecord["ZP_ZVFNLITEM"];
                    ClearVa(zoneRefField);

                    IRecSet zoneItemRecSet = (IRecSet)zoneRecord.GetChild("ZoneItems");
                    foreach (IRecord zoneItemRecord in zoneItemRecSet)
                    {
                        IRefField channelRefField = (IRefField)zoneItemRecord["ZP_PERSIT"];
                        if (channelRefField.SelRecord != null)
                        {
                            IRefField channelVaRefField = (IRefField)channelRefField.SelRecord["CP_CVFNLITEM"];
                            ClearVa(channelVaRefField);
                        }
                    }
                }
            }
        }

        private class ClearZoneChannelVoiceFileRMCommand : ClearZoneChannelVoiceFileCommand
        {
            public ClearZoneChannelVoiceFileRMCommand(SetCategory zoneSetCategory)
                : base(zoneSetCategory)
            {
            }

            /// <summary>
            /// The same flow as the RM fill command: refuse on a dirty document, clear, then save,
            /// with undo on failure.
            /// </summary>
            public override void Execute(object parameter)
            {
                if (!_zoneSetCategory.Sets.Any())
                {
                    return;
                }

                if (_zoneSetCategory.RecSet.Document.IsDocumentDirty())
                {
                    InteractionFactory.GetInstance().ShowNotificationDialog(Resources.RMC_Notify_SetDirty, Resources.RMC_Title_SaveSet);
                    return;
                }

                SetCategoryZoneNormalPcr.ClearZoneChannelVoiceFileCommand.ClearZoneChannelVoiceFile(_zoneSetCategory);

                if (_zoneSetCategory.RecSet.Document.IsDocumentDirty())
                {
                    try
                    {
                        ConfigEditorServiceFactory.Instance.SaveChange(_zoneSetCategory);
                        _zoneSetCategory.Sets.Clear();
                        _zoneSetCategory.Refresh();
                        SetEditorUpdateNotifier.OnSavedSet(_zoneSetCategory.Sets.First());
                    }
                    catch
                    {
                        ConfigEditorServiceFactory.Instance.UndoLastModify(_zoneSetCategory);
                        _zoneSetCategory.Refresh();
                        throw;
                    }
                }
            }
        }

        private class ClearZoneChannelVoiceFileCpsCommand : ClearZoneChannelVoiceFileCommand
        {
            public ClearZoneChannelVoiceFileCpsCommand(SetCategory zoneSetCategory)
                : base(zoneSetCategory)
            {
            }

            /// <summary>
            /// Clears on the open document without saving, and rebuilds the sets only if a field
            /// actually changed.
            /// </summary>
            public override void Execute(object parameter)
            {
                if (!_zoneSetCategory.Sets.Any())
                {
                    return;
                }

                SetCategoryZoneNormalPcr.ClearZoneChannelVoiceFileCommand.ClearZoneChannelVoiceFile(_zoneSetCategory);

                if (_zoneSetCategory.RecSet.Document.IsDocumentDirty())
                {
                    _zoneSetCategory.Sets.Clear();
                    _zoneSetCategory.Refresh();
                }
            }
        }
    }
}
