/*
 * Holds the password inputs for adding and for changing a key-view password. Adding needs a
 * password and its confirmation. Changing also keeps the stored hash and a provided current
 * password, and SetOperationMode decides which inputs take part in validation. Every password
 * model in a context shares the one validator instance passed to its constructor.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddKeyViewPasswordContext : ContextBase
    {
        private PasswordModel _keyViewPassword;
        private PasswordModel _confirmKeyViewPassword;
       
        public AddKeyViewPasswordContext(IUIModelValidate validator)
            : base()
        {
            // Both inputs start as empty password models that use the same validator instance.
            this.KeyViewPassword = new KeyViewPasswordModel(validator);
            this.ConfirmKeyViewPassword = new KeyViewPasswordModel(validator);
        }

        public PasswordModel KeyViewPassword
        {
            get { return _keyViewPassword; }

            set
            {
                if (value != _keyViewPassword)
                {
                    _keyViewPassword = value;

                    RaisePropertyChanged("KeyViewPassword");
                }
            }
        }

        public PasswordModel ConfirmKeyViewPassword
        {
            get { return _confirmKeyViewPassword; }
            set
            {
                if (value != _confirmKeyViewPassword)
                {
                    _confirmKeyViewPassword = value;

                    RaisePropertyChanged("ConfirmKeyViewPassword");
                }
            }
        }
    }

    public class ChangeKeyViewPasswordContext : ContextBase
    {
        private PasswordModel _providedCurrentKeyViewPassword;
        private PasswordModel _newKeyViewPassword;
        private PasswordModel _confirmNewKeyViewPassword;
        /// <summary>
        /// Starts at the enum's default value. Only SetOperationMode changes it, and because of the
        /// equality check, calling it with that same default value does nothing.
        /// </summary>
        private ChangeKeyViewPasswordMode _operationMode;

        public ChangeKeyViewPasswordContext(string currentKeyViewPasswordHash, IUIModelValidate validator)
            : base()
        {
            // Stored as given and fixed for the context's lifetime, since the setter is private.
            this.CurrentKeyViewPasswordHash = currentKeyViewPasswordHash;
            this.ProvidedCurrentKeyViewPassword = new KeyViewPasswordModel(validator);
            this.NewKeyViewPassword = new KeyViewPasswordModel(validator);
            this.ConfirmNewKeyViewPassword = new KeyViewPasswordModel(validator);

        }

        public ChangeKeyViewPasswordMode OperationMode
        {
            get { return _operationMode; }
        }

        /// <summary>
        /// Changing the mode updates each input's ShouldBeValidated, which in PasswordModel re-runs
        /// validation. Until a different mode is set, all three inputs keep the PasswordModel
        /// default of true. In each of the three named modes the provided current password is
        /// excluded. Example: ChangePassword gives current false, new true and confirm true;
        /// KeepCurrentPassword and RemovePassword switch all three off.
        /// </summary>
        public void SetOperationMode(ChangeKeyViewPasswordMode mode)
        {
            if (mode != _operationMode)
            {
                _operationMode = mode;

                switch (mode)
                {
                    case ChangeKeyViewPasswordMode.KeepCurrentPassword:
                       this.ProvidedCurrentKeyViewPassword.ShouldBeValidated = false;

                       // The chained assignment sets the confirmation first and then the new
                       // password to the same value.
                       this.NewKeyViewPassword.ShouldBeValidated = this.ConfirmNewKeyViewPassword.ShouldBeValidated = false;
                        break;

                    case ChangeKeyViewPasswordMode.ChangePassword:
                       this.ProvidedCurrentKeyViewPassword.ShouldBeValidated = false;

                       // Only in this mode do the new password and its confirmation take part in
                       // validation.
                       this.NewKeyViewPassword.ShouldBeValidated = this.ConfirmNewKeyViewPassword.ShouldBeValidated = true;
    
                        break;

                    case ChangeKeyViewPasswordMode.RemovePassword:
                       this.ProvidedCurrentKeyViewPassword.ShouldBeValidated = false;

                       this.NewKeyViewPassword.ShouldBeValidated = this.ConfirmNewKeyViewPassword.ShouldBeValidated = false;
                        break;
                    default:
                        break;
                }
            }
        }

        public string CurrentKeyViewPasswordHash { get; private set; }

        public bool Success { get; set; }

        public PasswordModel ProvidedCurrentKeyViewPassword
        {
            get { return _providedCurrentKeyViewPassword; }
            set
            {
                if (value != _providedCurrentKeyViewPassword)
                {
                    _providedCurrentKeyViewPassword = value;

                    // Raised only when a different model object is assigned; typing into the
                    // password does not pass through this setter.
                    RaisePropertyChanged("ProvidedCurrentKeyViewPassword");
                }
            }
        }

        public PasswordModel NewKeyViewPassword
        {
            get { return _newKeyViewPassword; }
            set
            {
                if (value != _newKeyViewPassword)
                {
                    _newKeyViewPassword = value;

                    RaisePropertyChanged("NewKeyViewPassword");
                }
            }
        }

        public PasswordModel ConfirmNewKeyViewPassword
        {
            get { return _confirmNewKeyViewPassword; }

            set
            {
                if (value != _confirmNewKeyViewPassword)
                {
                    _confirmNewKeyViewPassword = value;

                    RaisePropertyChanged("ConfirmNewKeyViewPassword");
                }
            }
        }
    }
}
