/*
 * Carries what must happen before writing to a digital radio: whether firmware must be updated,
 * whether a license must be registered, and a message to show. All three are fixed at
 * construction. The constructor derives a default write option from the two flags, which can be
 * changed later through Option, and IsConfirmed records the user's answer.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ValidatingLicenseAndFwContext : ContextBase
    {
        private WriteDigitalRadioOption _option;

        public ValidatingLicenseAndFwContext(bool needUpdateFw, bool needRegisterLicense, string notificationMessage)
        {
            this.NeedUpdateFw = needUpdateFw;
            this.NeedRegisterLicense = needRegisterLicense;
            this.NotificationMessage = notificationMessage;
            // Must run after both flags are assigned, because SetOption reads them.
            this.SetOption();
        }

        public bool NeedUpdateFw { get; private set; }

        public bool NeedRegisterLicense { get; private set; }

        public string NotificationMessage { get; private set; }

        public bool IsConfirmed
        {
            get;
            set;
        }

        public WriteDigitalRadioOption Option
        {
            get
            {
                return _option;
            }

            set
            {
                if (value != _option)
                {
                    _option = value;
                    this.RaisePropertyChanged("Option");
                }
            }
        }

        /// <summary>
        /// License registration takes priority. Example: with both flags true the option is
        /// RegisterLicense; firmware alone gives UpgradeFirmware; with neither flag set it is
        /// ContinueWrite.
        /// </summary>
        private void SetOption()
        {
            if (this.NeedRegisterLicense)
            {
                this.Option = WriteDigitalRadioOption.RegisterLicense;
                return;
            }

            if (this.NeedUpdateFw)
            {
                this.Option = WriteDigitalRadioOption.UpgradeFirmware;
                return;
            }

            this.Option = WriteDigitalRadioOption.ContinueWrite;
        }
    }
}
