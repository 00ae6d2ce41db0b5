using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// This class is to store the information for password feature on the radio configtuation editor
    /// </summary>
    public class ModifyCodeplugPasswordContext : ContextBase
    {
        /// <summary>
        /// Radio
        /// </summary>
        public RadioBase Radio { get; set; }

        /// <summary>
        /// Changed flag
        /// </summary>
        private bool contextIsChanged;
        /// <summary>
        /// Binding property for the change of any value in this class
        /// </summary>
        public bool ContextIsChanged
        {
            get
            {
                return contextIsChanged;
            }
            set
            {
                // There is no equality check, so every assignment raises the notification, even
                // one that repeats the current value.
                contextIsChanged = value;
                this.RaisePropertyChanged("ContextIsChanged");
            }
        }

        /// <summary>
        /// Binding property for Region
        /// </summary>
        public RegionName? Region
        {
            get
            {
                // Region exists only on PCR radios. Any other radio type, or a null Radio, yields
                // null.
                PCRRadio pcrRadio = Radio as PCRRadio;
                if (pcrRadio != null)
                {
                    return pcrRadio.Region;
                }

                return null;
            }
        }

        /// <summary>
        /// Binding property for MackeznieRadio
        /// </summary>
        public bool IsMackeznie
        {
            get 
            {
                // True only for a PCR radio of the Mackeznie product family. A null Radio or any
                // other type gives false.
                PCRRadio pcrRadio = Radio as PCRRadio;
                if (pcrRadio != null)
                {
                    if (pcrRadio.ProductFamily == ProductFamily.MACKENZIEPRODUCTFAMILY)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Binding property for Radio Password which is read from radio
        /// </summary>
        public string RadioPassword { get; set; }

        /// <summary>
        /// Password for Verify Password
        /// </summary>
        private string oldPasswordForValidate;

        /// <summary>
        /// Binding property for Password for Verify Password
        /// </summary>
        public string OldPasswordForValidate
        {
            get
            {
                return oldPasswordForValidate;
            }
            set
            {
                //Here we use the OldPasswordForValidate to record the last value of "Current Radio Password" text box,
                //so that we can know when the value is set to null, but not from another not-null value
                oldPasswordForValidate = value;
                // IsPasswordCorrect reads this value, so bound controls must re-query it each time
                // the typed current password changes.
                RaisePropertyChanged("OldPasswordForValidate");
                RaisePropertyChanged("IsPasswordCorrect");
            }
        }

        /// <summary>
        /// Password input by user
        /// </summary>
        private string newRadioPassword;
        /// <summary>
        /// Binding property for Password input by user
        /// </summary>
        public string NewRadioPassword
        {
            get
            {
                return this.newRadioPassword;
            }
            set
            {
                // This is a culture-sensitive comparison. An equal value returns early, so no
                // policy hook, notification or ContextIsChanged follows. Null and empty compare as
                // different, so going from null to empty still runs the reset path.
                if (string.Compare(this.newRadioPassword, value,System.StringComparison.CurrentCulture) == 0)
                {
                    return;
                }

                this.newRadioPassword = value;
                // A whitespace-only value counts as blank and resets the policy just like an empty
                // one. The subclass hooks run before the notifications below, so anything they
                // change is already in place when bindings refresh.
                if (string.IsNullOrWhiteSpace(this.newRadioPassword))
                {
                    this.ResetPasswordPolicy();
                }
                else
                {
                    this.SetPasswordPolicy();
                }

                RaisePropertyChanged("NewRadioPassword");
                // Both derived flags read NewRadioPassword, so they are refreshed here. They
                // differ on whitespace: IsPasswordNotNullOrEmpty is true for it, while
                // IsPasswordForWriteNotBlank is false.
                RaisePropertyChanged("IsPasswordForWriteNotBlank");
                this.RaisePropertyChanged("IsPasswordNotNullOrEmpty");
                this.ContextIsChanged = true;
            }
        }

        /// <summary>
        /// Decide if the NewRadioPassword is NOT null
        /// </summary>
        public bool IsPasswordNotNullOrEmpty
        {
            get
            {
                return !string.IsNullOrEmpty(this.NewRadioPassword);
            }
        }

        /// <summary>
        /// Binding property for the real set error message
        /// </summary>
        public string NewRadioPasswordError { get; set; }

        /// <summary>
        /// Binding property for decide if the NewRadioPassword is blank
        /// </summary>
        public bool IsPasswordForWriteNotBlank
        {
            get 
            {
                bool isBlank = string.IsNullOrWhiteSpace(this.NewRadioPassword) ? true : false;
                return !isBlank;
            }
        }

        /// <summary>
        /// Flag to indicate weather to enable or disable the encryption features because of Setting by device.
        /// </summary>
        private bool passwordPerDevice;

        /// <summary>
        /// Binding property to indicate the "Setting by device" is enabled or not in UI.
        /// </summary>
        public bool PasswordPerDevice
        {
            get
            {
                return this.passwordPerDevice;
            }
            set
            {
                passwordPerDevice = value;

                // Turning the setting off clears the subclass state through ResetValue before
                // anything is notified. Turning it on keeps the current values. ContextIsChanged
                // is set even when the value did not change.
                if (!value)
                {
                    this.ResetValue();
                }

                this.RaisePropertyChanged("PasswordPerDevice");
                this.RaisePropertyChanged("IsPasswordCorrect");
                this.ContextIsChanged = true;
            }
        }

        /// <summary>
        /// flag to indicate whether the password typed by user is correct
        /// </summary>
        public bool IsPasswordCorrect
        {
            get
            {
                // Null and empty are treated alike on both sides, so a radio with no password
                // matches an untyped current password.
                if (string.IsNullOrEmpty(this.RadioPassword) && string.IsNullOrEmpty(this.oldPasswordForValidate))
                {
                    return true;
                }

                // Otherwise an exact, culture-sensitive match is required. For example, "abc"
                // against "ABC" is false.
                return string.Compare(this.RadioPassword, this.OldPasswordForValidate, System.StringComparison.CurrentCulture) == 0;
            }

            set
            {
                this.RaisePropertyChanged("IsPasswordCorrect");
            }
        }

        /// <summary>
        /// Verify password policy
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <returns>If have, return error, otherwise return Empty</returns>
        public override string this[string propertyName]
        {
            get
            {
                // Only NewRadioPassword is validated, and its message comes from
                // NewRadioPasswordError, which is assigned from outside. Every other property
                // reports no error.
                if (propertyName == "NewRadioPassword")
                {
                    if (!Validate(this.NewRadioPasswordError))
                    {
                        return Error;
                    }

                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Reset the value
        /// </summary>
        public virtual void ResetValue()
        {
        }

        /// <summary>
        /// Reset the password policy after validating.
        /// </summary>
        public virtual void ResetPasswordPolicy()
        {
        }

        /// <summary>
        /// Set the password policy after validating.
        /// </summary>
        public virtual void SetPasswordPolicy()
        {
        }
    }

    /// <summary>
    /// This class is to store the information for password feature for ASTRO on the radio configtuation editor
    /// </summary>
    public class ASTROModifyCodeplugPasswordContext : ModifyCodeplugPasswordContext
    {
        /// <summary>
        /// flag to indicate whether enable the read password
        /// </summary>
        private bool astroReadPasswordEnabled;

        /// <summary>
        /// Binding property for the read password checkbox
        /// </summary>
        public bool AstroReadPasswordEnabled
        {
            get
            {
                return this.astroReadPasswordEnabled;
            }
            set
            {
                // Only a real change raises the notification and marks the context changed. The
                // two checkbox properties below follow the same rule.
                if (value != this.astroReadPasswordEnabled)
                {
                    this.astroReadPasswordEnabled = value;
                    this.RaisePropertyChanged("AstroReadPasswordEnabled");
                    this.ContextIsChanged = true;
                }
            }
        }

        /// <summary>
        /// flag to indicate whether enable the write password
        /// </summary>
        private bool astroWritePasswordEnabled;

        /// <summary>
        /// Binding property for the write password checkbox
        /// </summary>
        public bool AstroWritePasswordEnabled
        {
            get
            {
                return this.astroWritePasswordEnabled;
            }
            set
            {
                if (value != this.astroWritePasswordEnabled)
                {
                    this.astroWritePasswordEnabled = value;
                    this.RaisePropertyChanged("AstroWritePasswordEnabled");
                    this.ContextIsChanged = true;
                }
            }
        }

        /// <summary>
        /// flag to indicate whether enable the password for open file
        /// </summary>
        private bool astroOpenFilePasswordEnabled;

        /// <summary>
        /// Binding property for the open file password checkbox
        /// </summary>
        public bool AstroOpenFilePasswordEnabled
        {
            get
            {
                return this.astroOpenFilePasswordEnabled;
            }
            set
            {
                if (value != this.astroOpenFilePasswordEnabled)
                {
                    this.astroOpenFilePasswordEnabled = value;
                    this.RaisePropertyChanged("AstroOpenFilePasswordEnabled");
                    this.ContextIsChanged = true;
                }
            }
        }

        /// <summary>
        /// Reset the value
        /// </summary>
        public override void ResetValue()
        {
            // The checkboxes are cleared first, then the password is emptied. If the password was
            // not already empty, the NewRadioPassword setter then calls ResetPasswordPolicy.
            this.AstroReadPasswordEnabled = false;
            this.AstroWritePasswordEnabled = false;
            this.AstroOpenFilePasswordEnabled = false;
            this.NewRadioPassword = string.Empty;
        }

        /// <summary>
        /// Reset the password policy after validating.
        /// </summary>
        public override void ResetPasswordPolicy()
        {
            // The setter also calls this for a whitespace-only password, but the checkboxes are
            // cleared only for null or empty. A whitespace password keeps them.
            if (string.IsNullOrEmpty(this.NewRadioPassword))
            {
                this.AstroReadPasswordEnabled = false;
                this.AstroWritePasswordEnabled = false;
                this.AstroOpenFilePasswordEnabled = false;
            }
        }
    }

    /// <summary>
    /// This class is to store the information for password feature for PCR on the radio configuration editor
    /// </summary>
    public class PCRModifyCodeplugPasswordContext : ModifyCodeplugPasswordContext
    {
        /// <summary>
        /// Upper limit of the maximum attempts.
        /// </summary>
        private const int MAX_ATTEMPTS = 255;

        /// <summary>
        /// Password policy items.
        /// </summary>
        private ObservableCollection<PCRPasswordPolicy> pcrPasswordItems;

        /// <summary>
        /// Selected password policy.
        /// </summary>
        private PCRPasswordPolicy pcrSelectPasswordPolicy;

        /// <summary>
        /// Maximum attempts.
        /// </summary>
        private int? maxAttempts = PCRModifyCodeplugPasswordContext.MAX_ATTEMPTS;

        /// <summary>
        /// Gets a value indicating whether radio is repeater.
        /// </summary>
        public bool IsRepeater
        {
            get
            {
                // Nomad and VSweetwater family PCR radios count as repeaters. Any other radio, or
                // a null Radio, does not.
                PCRRadio pCRRadio = this.Radio as PCRRadio;

                if (pCRRadio != null)
                {
                    if (pCRRadio.ProductFamily == ProductFamily.NOMADPRODUCTFAMILY || 
                        pCRRadio.ProductFamily == ProductFamily.VSWEETWATER)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the binding property for Maximum Attempts number
        /// </summary>
        public int? MaxAttempts
        {
            get
            {
                return this.maxAttempts;
            }

            set
            {
                // Out-of-range values wrap instead of clamping. Above 255 becomes 1, and below 1
                // becomes 255. For example, 256 gives 1 and 0 gives 255.
                if (value != this.maxAttempts)
                {
                    // Null leaves the stored count unchanged, but it still raises the notification
                    // and marks the context changed, so the bound control re-reads the previous
                    // value.
                    if (value != null)
                    {
                        if (value > PCRModifyCodeplugPasswordContext.MAX_ATTEMPTS)
                        {
                            this.maxAttempts = 1;
                        }
                        else if (value < 1)
                        {
                            this.maxAttempts = PCRModifyCodeplugPasswordContext.MAX_ATTEMPTS;
                        }
                        else
                        {
                            this.maxAttempts = value;
                        }
                    }

                    this.RaisePropertyChanged("MaxAttempts");
                    this.ContextIsChanged = true;
                }
            }
        }

        /// <summary>
        /// see baseclass
        /// </summary>
        public override void ResetValue()
        {
            // Selecting NoAction also resets MaxAttempts to 255 through the SelectedPasswordPolicy
            // setter. Emptying the password afterwards puts NoAction back into the list if it is
            // missing.
            this.SelectedPasswordPolicy = PCRPasswordPolicy.NoAction;
            this.NewRadioPassword = string.Empty;
        }

        /// <summary>
        /// Reset the password policy after validating.
        /// </summary>
        public override void ResetPasswordPolicy()
        {
            // NoAction is offered only while there is no password, and this guard keeps it from
            // being added twice. PasswordPolicyList must be assigned before a password is entered
            // or cleared.
            if (!this.PasswordPolicyList.Contains(PCRPasswordPolicy.NoAction))
            {
                this.PasswordPolicyList.Add(PCRPasswordPolicy.NoAction);
                this.RaisePropertyChanged("PasswordPolicyList");

                this.SelectedPasswordPolicy = PCRPasswordPolicy.NoAction;
            }
        }

        /// <summary>
        /// Set the password policy after validating.
        /// </summary>
        public override void SetPasswordPolicy()
        {
            // A password cannot go with NoAction, so that selection is replaced by RejectCommand
            // before NoAction leaves the list. Any other selection is kept.
            if (this.SelectedPasswordPolicy == PCRPasswordPolicy.NoAction)
            {
                this.SelectedPasswordPolicy = PCRPasswordPolicy.RejectCommand;
                this.RaisePropertyChanged("SelectedPasswordPolicy");
            }

            // Remove does nothing when NoAction is already absent.
            this.PasswordPolicyList.Remove(PCRPasswordPolicy.NoAction);
            this.RaisePropertyChanged("PasswordPolicyList");
        }

        /// <summary>
        /// Gets or sets the binding property for Password Policy List
        /// </summary>
        public ObservableCollection<PCRPasswordPolicy> PasswordPolicyList
        {
            get
            {
                return this.pcrPasswordItems;
            }

            set
            {
                if (value != this.pcrPasswordItems)
                {
                    this.pcrPasswordItems = value;
                    this.RaisePropertyChanged("PasswordPolicyList");
                }
            }
        }

        /// <summary>
        /// Gets or sets Binding Property for the pcr password policy selected item
        /// </summary>
        public PCRPasswordPolicy SelectedPasswordPolicy
        {
            get
            {
                return this.pcrSelectPasswordPolicy;
            }

            set
            {
                if (value != this.pcrSelectPasswordPolicy)
                {
                    this.pcrSelectPasswordPolicy = value;

                    // Only the arithmetic challenge keeps a custom attempt count. Every other
                    // policy resets it to the 255 upper limit.
                    if (this.pcrSelectPasswordPolicy != PCRPasswordPolicy.ARITHMETICChallenge)
                    {
                        this.MaxAttempts = PCRModifyCodeplugPasswordContext.MAX_ATTEMPTS;
                    }

                    this.RaisePropertyChanged("SelectedPasswordPolicy");
                    this.ContextIsChanged = true;
                }
            }
        }
    }
}
