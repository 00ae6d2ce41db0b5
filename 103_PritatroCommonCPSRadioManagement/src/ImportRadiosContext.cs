using System;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The import-radios dialog's choices for the archive files picked: what to create from them,
    /// how an existing radio is overwritten and the passwords to read them with. Every flag starts
    /// false and OverrideOption null; ImportRadioContextValidator keeps the overwrite choices in
    /// line with CreateRadios and CreateConfigurations, so those properties notify.
    /// </summary>
    public class ImportRadiosContext : ContextBase
    {
        private bool _createRadios;
        private bool _createTemplates;
        private bool _createConfigurations;
        private bool _applyConfigurationsToRadios;
        private OverwriteOption? _overrideOption;
        private bool _isNeverOverrideEditable;
        private bool _isOverrideWhenFlashcodeNotChangedEditable;
        private bool _isAlwaysOverrideEditable;
        private bool _isApplyConfigurationsToRadiosEditable;
        private string _codeplugPassword;
        private string _archivePassword;

        /// <summary>
        /// The archive files to import; set once by the command that opens the dialog.
        /// </summary>
        public string[] FileNames { get; set; }

        /// <summary>
        /// The group the radios go into.
        /// </summary>
        public Guid? GroupID { get; set; }

        /// <summary>
        /// One password pair per file; a single CodeplugPassword or ArchivePassword, when set,
        /// overwrites every pair at import.
        /// </summary>
        public ObservableCollection<FileAndArchivePasswordPair> FilePasswords { get; set; }

        public bool CreateRadios
        {
            get { return _createRadios; }
            set { if (value != _createRadios) { _createRadios = value; Notify(nameof(CreateRadios)); } }
        }

        public bool CreateTemplates
        {
            get { return _createTemplates; }
            set { if (value != _createTemplates) { _createTemplates = value; Notify(nameof(CreateTemplates)); } }
        }

        public bool CreateConfigurations
        {
            get { return _createConfigurations; }
            set { if (value != _createConfigurations) { _createConfigurations = value; Notify(nameof(CreateConfigurations)); } }
        }

        public bool ApplyConfigurationsToRadios
        {
            get { return _applyConfigurationsToRadios; }
            set { if (value != _applyConfigurationsToRadios) { _applyConfigurationsToRadios = value; Notify(nameof(ApplyConfigurationsToRadios)); } }
        }

        /// <summary>
        /// How a radio that already exists is overwritten; null while no radios are created.
        /// </summary>
        public OverwriteOption? OverrideOption
        {
            get { return _overrideOption; }
            set { if (value != _overrideOption) { _overrideOption = value; Notify(nameof(OverrideOption)); } }
        }

        public bool IsNeverOverrideEditable
        {
            get { return _isNeverOverrideEditable; }
            set { if (value != _isNeverOverrideEditable) { _isNeverOverrideEditable = value; Notify(nameof(IsNeverOverrideEditable)); } }
        }

        public bool IsOverrideWhenFlashcodeNotChangedEditable
        {
            get { return _isOverrideWhenFlashcodeNotChangedEditable; }
            set { if (value != _isOverrideWhenFlashcodeNotChangedEditable) { _isOverrideWhenFlashcodeNotChangedEditable = value; Notify(nameof(IsOverrideWhenFlashcodeNotChangedEditable)); } }
        }

        public bool IsAlwaysOverrideEditable
        {
            get { return _isAlwaysOverrideEditable; }
            set { if (value != _isAlwaysOverrideEditable) { _isAlwaysOverrideEditable = value; Notify(nameof(IsAlwaysOverrideEditable)); } }
        }

        public bool IsApplyConfigurationsToRadiosEditable
        {
            get { return _isApplyConfigurationsToRadiosEditable; }
            set { if (value != _isApplyConfigurationsToRadiosEditable) { _isApplyConfigurationsToRadiosEditable = value; Notify(nameof(IsApplyConfigurationsToRadiosEditable)); } }
        }

        public string CodeplugPassword
        {
            get { return _codeplugPassword; }
            set { if (value != _codeplugPassword) { _codeplugPassword = value; Notify(nameof(CodeplugPassword)); } }
        }

        public string ArchivePassword
        {
            get { return _archivePassword; }
            set { if (value != _archivePassword) { _archivePassword = value; Notify(nameof(ArchivePassword)); } }
        }

        /// <summary>
        /// Notifies only when not loading, as the other contexts do.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (!this.IsLoading)
                RaisePropertyChanged(propertyName);
        }
    }
}
