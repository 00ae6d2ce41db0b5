using System.Collections.Specialized;
using System.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.Global.Properties
{
    /// <summary>
    /// The user settings of the client (UserConfig.Settings), kept by the .NET settings provider
    /// in the user's user.config.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        public string ServerAddress
        {
            get => (string)this[nameof(ServerAddress)];
            set => this[nameof(ServerAddress)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ServerPort
        {
            get => (int)this[nameof(ServerPort)];
            set => this[nameof(ServerPort)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DealerInfoLeft
        {
            get => (string)this[nameof(DealerInfoLeft)];
            set => this[nameof(DealerInfoLeft)] = value;
        }

        /// <summary>
        /// The switchover timer a scheduled write job starts with.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int JobSwitchoverDelay
        {
            get => (int)this[nameof(JobSwitchoverDelay)];
            set => this[nameof(JobSwitchoverDelay)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DealerInfoMiddle
        {
            get => (string)this[nameof(DealerInfoMiddle)];
            set => this[nameof(DealerInfoMiddle)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DealerInfoRight
        {
            get => (string)this[nameof(DealerInfoRight)];
            set => this[nameof(DealerInfoRight)] = value;
        }

        [UserScopedSetting]
        public string UploadLogToServer
        {
            get => (string)this[nameof(UploadLogToServer)];
            set => this[nameof(UploadLogToServer)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseSecureKeyVisibility
        {
            get => (bool)this[nameof(UseSecureKeyVisibility)];
            set => this[nameof(UseSecureKeyVisibility)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RemindToUseArchivePassword
        {
            get => (bool)this[nameof(RemindToUseArchivePassword)];
            set => this[nameof(RemindToUseArchivePassword)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HiddenWarningMessageCapacityMaxFeatureRegister
        {
            get => (bool)this[nameof(HiddenWarningMessageCapacityMaxFeatureRegister)];
            set => this[nameof(HiddenWarningMessageCapacityMaxFeatureRegister)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HiddenWarningMessageTemplateRadios
        {
            get => (bool)this[nameof(HiddenWarningMessageTemplateRadios)];
            set => this[nameof(HiddenWarningMessageTemplateRadios)] = value;
        }

        [UserScopedSetting]
        public string ButtonMode
        {
            get => (string)this[nameof(ButtonMode)];
            set => this[nameof(ButtonMode)] = value;
        }

        [UserScopedSetting]
        public StringCollection SetEditorSearchKeyWords
        {
            get => (StringCollection)this[nameof(SetEditorSearchKeyWords)];
            set => this[nameof(SetEditorSearchKeyWords)] = value;
        }

        /// <summary>The ID of the group last selected (empty: none).</summary>
        [UserScopedSetting]
        public string LastGroup
        {
            get => (string)this[nameof(LastGroup)];
            set => this[nameof(LastGroup)] = value;
        }

        /// <summary>The IDs of the radios, systems and job containers last selected.</summary>
        [UserScopedSetting]
        public StringCollection LastSelectedRadios
        {
            get => (StringCollection)this[nameof(LastSelectedRadios)];
            set => this[nameof(LastSelectedRadios)] = value;
        }

        [UserScopedSetting]
        public StringCollection LastSelectedSystems
        {
            get => (StringCollection)this[nameof(LastSelectedSystems)];
            set => this[nameof(LastSelectedSystems)] = value;
        }

        [UserScopedSetting]
        public StringCollection LastSelectedJobContainers
        {
            get => (StringCollection)this[nameof(LastSelectedJobContainers)];
            set => this[nameof(LastSelectedJobContainers)] = value;
        }

        [UserScopedSetting]
        public string LastRegionForNewRadio
        {
            get => (string)this[nameof(LastRegionForNewRadio)];
            set => this[nameof(LastRegionForNewRadio)] = value;
        }

        /// <summary>The dialogs the user chose to hide or show (default: none, so each is shown).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("<SerializableDialogVisibilities><Dialogs /></SerializableDialogVisibilities>")]
        public SerializableDialogVisibilities DialogVisibilities
        {
            get => (SerializableDialogVisibilities)this[nameof(DialogVisibilities)];
            set => this[nameof(DialogVisibilities)] = value;
        }

        [UserScopedSetting]
        public string SelectedPCRWelcomeBitmapLocation
        {
            get => (string)this[nameof(SelectedPCRWelcomeBitmapLocation)];
            set => this[nameof(SelectedPCRWelcomeBitmapLocation)] = value;
        }

        /// <summary>
        /// The conventional personality offset that the PCR configuration editor's offset field
        /// shows and keeps for every document.
        /// </summary>
        [UserScopedSetting]
        public string PCRConventionalPersonalityOffset
        {
            get => (string)this[nameof(PCRConventionalPersonalityOffset)];
            set => this[nameof(PCRConventionalPersonalityOffset)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ArchiveProtectionFeatureFlagEnabled
        {
            get => (bool)this[nameof(ArchiveProtectionFeatureFlagEnabled)];
            set => this[nameof(ArchiveProtectionFeatureFlagEnabled)] = value;
        }

        /// <summary>
        /// Folder of the welcome bitmaps, relative to the installation folder (empty: that folder).
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string PCRWelcomeBitmapLocation => (string)this[nameof(PCRWelcomeBitmapLocation)];

        /// <summary>Whether the settings of the previous installed version were taken over.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SettingUpgraded
        {
            get => (bool)this[nameof(SettingUpgraded)];
            set => this[nameof(SettingUpgraded)] = value;
        }

        /// <summary>The age in hours after which downloaded auto-update files are deleted.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int OffsetHoursToDelete
        {
            get => (int)this[nameof(OffsetHoursToDelete)];
            set => this[nameof(OffsetHoursToDelete)] = value;
        }

        /// <summary>The folder the host ID file was last saved to.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Get_HostID_Folder
        {
            get => (string)this[nameof(Get_HostID_Folder)];
            set => this[nameof(Get_HostID_Folder)] = value;
        }

        /// <summary>The main module shown last (empty: home).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastPage
        {
            get => (string)this[nameof(LastPage)];
            set => this[nameof(LastPage)] = value;
        }

        /// <summary>The technology last chosen in the navigation bar's picker.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastTech
        {
            get => (string)this[nameof(LastTech)];
            set => this[nameof(LastTech)] = value;
        }

        /// <summary>The IDs of the configurable buttons shown, comma-separated (null: never saved).</summary>
        [UserScopedSetting]
        public string ConfigurableButtonsIDs
        {
            get => (string)this[nameof(ConfigurableButtonsIDs)];
            set => this[nameof(ConfigurableButtonsIDs)] = value;
        }

        /// <summary>The folder of the archive opened last.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Last_Accessed_Folder
        {
            get => (string)this[nameof(Last_Accessed_Folder)];
            set => this[nameof(Last_Accessed_Folder)] = value;
        }

        /// <summary>The archive files opened, the latest first (null: never saved).</summary>
        [UserScopedSetting]
        public StringCollection RecentlyOpenedFiles
        {
            get => (StringCollection)this[nameof(RecentlyOpenedFiles)];
            set => this[nameof(RecentlyOpenedFiles)] = value;
        }
    }
}
