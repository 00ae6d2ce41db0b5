/*
 * Bindable model of the button bar display mode, with the current mode, the initial mode and the
 * list of modes offered. The constructor fills the supported list with text and icon modes. It
 * then reads the persisted ButtonMode application setting into the initial selection and copies
 * that into the current mode. Each setter ignores unchanged values and raises a notification only
 * while IsLoading is false.
 */
using System;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Global.Properties;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public  class ButtonBarMode:UIModelBase
    {
        /// <summary>
        /// Current mode; the constructor seeds it from initialModeSelection.
        /// </summary>
        private ButtonBarModeEnum mode;
        /// <summary>
        /// Mode read from the ButtonMode setting; keeps the enum default when that setting is null
        /// or empty.
        /// </summary>
        private ButtonBarModeEnum initialModeSelection;
        private ObservableCollection<ButtonBarModeEnum> supportedMode;

        public ButtonBarMode()
        {
            supportedMode = new ObservableCollection<ButtonBarModeEnum>(){ButtonBarModeEnum.TextMode,ButtonBarModeEnum.IconMode};
            InitialDefaultSelectedButtonBarMode();
            // This must run after the setting is read, or the current mode would not reflect it.
            // With an empty setting, both fields hold the enum default.
            mode = initialModeSelection;
        }

        public ButtonBarModeEnum SelectedMode 
        {
            get
            {
                return mode;
            }
            set
            {
                if (value != mode)
                {
                    mode = value;
                    // While loading, the value still changes but no notification is raised.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SelectedMode");
                    }
                }
            }
        }

        public ButtonBarModeEnum InitialModeSelection
        {
            get
            {
                return initialModeSelection;
            }
            set
            {
                if(value != initialModeSelection)
                {
                    initialModeSelection = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("InitialModeSelection");
                    }
                }
            }
        }

        public ObservableCollection<ButtonBarModeEnum> SupportedMode
        {
            get
            {
                return supportedMode;
            }
            set
            {
                if (value != supportedMode)
                {
                    supportedMode = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SupportedMode");
                    }
                }
            }
        }

        /// <summary>
        /// Leaves initialModeSelection untouched when the stored text is null or empty.
        /// </summary>
        private void InitialDefaultSelectedButtonBarMode()
        {
            //check if it is null or empty
            if (!string.IsNullOrEmpty(Global.Properties.Settings.Default.ButtonMode))
            {
                // Enum.Parse with this overload is case-sensitive, and it throws ArgumentException
                // when the stored text names no ButtonBarModeEnum member.
                initialModeSelection = (ButtonBarModeEnum)Enum.Parse(typeof(ButtonBarModeEnum), Global.Properties.Settings.Default.ButtonMode);
            }
        }
    }
}
