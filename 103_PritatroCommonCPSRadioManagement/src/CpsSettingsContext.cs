/*
 * Groups the application settings sections into one bindable context. The constructor creates an
 * empty object for each section except Dialogs, which stays null until a list is assigned. Each
 * section setter compares by reference, so replacing a section with another object raises a
 * notification. Edits made inside the current section object raise none from this class.
 */
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels.Common;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CpsSettingsContext : ContextBase
    {
        private Langauge _appLanguage;
        private ButtonBarMode _buttonBarMode;
        private DealerInfo _dealerInfo;
        private HiddenMessage _hiddenMessage;
        /// <summary>
        /// Left null by the constructor; readers must expect null until a list is assigned.
        /// </summary>
        private BindingList<DialogVisibility> _dialogs;
        private LogSetting _logSetting;
        private SecureKeySettings _secureKeySettings;

        public CpsSettingsContext()
        {
            _appLanguage = new Langauge();
            _buttonBarMode = new ButtonBarMode();
            _dealerInfo = new DealerInfo();
            _hiddenMessage = new HiddenMessage();
            _logSetting = new LogSetting();
            _secureKeySettings = new SecureKeySettings();
        }

        public Langauge Language
        {
            get { return _appLanguage; }
            set
            {
                // This is a reference check: assigning an equal but distinct object still
                // notifies, while assigning the same instance again does nothing.
                if (!ReferenceEquals(value, _appLanguage))
                {
                    _appLanguage = value;
                    RaisePropertyChanged("Language");
                }
            }
        }

        public ButtonBarMode ButtonBarMode
        {
            get { return _buttonBarMode; }
            set
            {
                if (!ReferenceEquals(value, _buttonBarMode))
                {
                    _buttonBarMode = value;
                    RaisePropertyChanged("ButtonBarMode");
                }
            }
        }

        public DealerInfo DealerInfo
        {
            get { return _dealerInfo; }
            set
            {
                if (!ReferenceEquals(value, _dealerInfo))
                {
                    _dealerInfo = value;
                    RaisePropertyChanged("DealerInfo");
                }
            }
        }

        public HiddenMessage HiddenMessage
        {
            get { return _hiddenMessage; }
            set
            {
                if (!ReferenceEquals(value, _hiddenMessage))
                {
                    _hiddenMessage = value;
                    RaisePropertyChanged("HiddenMessage");
                }
            }
        }

        /// <summary>
        /// The BindingList raises its own list-change events for added or removed entries; this
        /// setter notifies only when the whole list is swapped.
        /// </summary>
        public BindingList<DialogVisibility> Dialogs
        {
            get
            {
                return _dialogs;
            }

            set
            {
                if (!ReferenceEquals(value, _dialogs))
                {
                    _dialogs = value;
                    RaisePropertyChanged("Dialogs");
                }
            }
        }

        public LogSetting LogSetting
        {
            get { return _logSetting; }
            set
            {
                if (!ReferenceEquals(value, _logSetting))
                {
                    _logSetting = value;
                    RaisePropertyChanged("LogSetting");
                }
            }
        }

        public SecureKeySettings SecureKeySettings
        {
            get { return _secureKeySettings; }
            set
            {
                if (!ReferenceEquals(value, _secureKeySettings))
                {
                    _secureKeySettings = value;
                    RaisePropertyChanged("SecureKeySettings");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the settings are saved.
        /// </summary>
        public bool IsSaved { get; set; }
    }
}
