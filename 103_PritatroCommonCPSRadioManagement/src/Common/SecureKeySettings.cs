/*
 * Holds three on/off settings for the UI. Each setter stores the new value only when it differs
 * from the current one. It then raises a property-change notification carrying the property's
 * name, unless the inherited IsLoading flag is set. Values assigned during loading therefore
 * change silently.
 */
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Common
{
    public class SecureKeySettings : UIModelBase
    {
        private bool useSecureKeyVisibility = false;
        public bool UseSecureKeyVisibility
        {
            get
            {
                return useSecureKeyVisibility;
            }
            set
            {
                // Assigning the value the property already holds does nothing, so bindings get no
                // redundant notification.
                if (value != useSecureKeyVisibility)
                {
                    useSecureKeyVisibility = value;
                    // While IsLoading is true the field still changes, but no notification is
                    // raised; listeners see the value only when they next read it.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("UseSecureKeyVisibility");
                    }
                }
            }
        }

        private bool remindToUseArchivePassword = false;
        public bool RemindToUseArchivePassword
        {
            get
            {
                return remindToUseArchivePassword;
            }
            set
            {
                if (value != remindToUseArchivePassword)
                {
                    remindToUseArchivePassword = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("RemindToUseArchivePassword");
                    }
                }
            }
        }

        private bool archiveProtectionFeatureFlagEnabled = false;
        public bool ArchiveProtectionFeatureFlagEnabled
        {
            get
            {
                return archiveProtectionFeatureFlagEnabled;
            }
            set
            {
                if (value != archiveProtectionFeatureFlagEnabled)
                {
                    archiveProtectionFeatureFlagEnabled = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ArchiveProtectionFeatureFlagEnabled");
                    }
                }
            }
        }
    }
}
