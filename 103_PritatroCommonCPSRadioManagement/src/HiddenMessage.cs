/*
 * Holds two flags recording whether particular warning messages are hidden: one for the cap max
 * register warning and one for the template radios warning. Each setter stores only real changes
 * and announces them only when not loading.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class HiddenMessage : UIModelBase
    {
        private bool _hiddenCapMaxRegisterWarningMessage;

        public bool HiddenCapMaxRegisterWarningMessage
        {
            get { return _hiddenCapMaxRegisterWarningMessage; }
            set
            {
                if (value != _hiddenCapMaxRegisterWarningMessage)
                {
                    _hiddenCapMaxRegisterWarningMessage = value;
                    // A flag changed during loading is kept but not announced to bindings.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HiddenCapMaxRegisterWarningMessage");
                    }
                }
            }
        }

        private bool _hiddenWarningMessageTemplateRadios;

        public bool HiddenWarningMessageTemplateRadios
        {
            get { return _hiddenWarningMessageTemplateRadios; }
            set
            {
                if (value != _hiddenWarningMessageTemplateRadios)
                {
                    _hiddenWarningMessageTemplateRadios = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HiddenWarningMessageTemplateRadios");
                    }
                }
            }
        }
    }
}
