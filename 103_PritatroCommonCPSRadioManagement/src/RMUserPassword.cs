/*
 * Holds the inputs of a password-change form and keeps InputValidated current. Every input setter
 * stores its value and reruns ValidateInput into the backing field. Unless IsLoading is set, it
 * then raises its own name and InputValidated, so a bound confirm control can follow each change.
 * The server address, port and user name come from the global runtime and user settings when the
 * working sign-in method is user name, and read as the NA resource text otherwise.
 */
using System;
using System.Globalization;
using System.Security;
using Pritatro.CommonCPS.ResourceRepository;
using Global = Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RMUserPassword : UIModelBase
    {
        /// <summary>
        /// Backing stores for the three public SecureString properties; they start null until the
        /// constructor assigns them.
        /// </summary>
        private SecureString secureOldPassword
        {
            get;
            set;
        }

        private SecureString secureNewPassword
        {
            get;
            set;
        }

        private SecureString secureConfirmedPassword
        {
            get;
            set;
        }

        #region Public Functions

        /// <summary>
        /// Assigning through the public setters runs ValidateInput three times while some passwords
        /// are still null. This works because the new old-password string has length 0, so the
        /// check returns false before it reads the null ones.
        /// </summary>
        public RMUserPassword()
        {
            this.SecureOldPassword = new SecureString();
            this.SecureNewPassword = new SecureString();
            this.SecureConfirmedPassword = new SecureString();
        }

        #endregion

        #region Public properties

        public SecureString SecureOldPassword
        {
            get
            {
                return this.secureOldPassword;
            }

            set
            {
                if (value != this.secureOldPassword)
                {
                    this.secureOldPassword = value;

                    // Validation reruns even while loading; only the notices are held back.
                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SecureOldPassword");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        public SecureString SecureNewPassword
        {
            get
            {
                return this.secureNewPassword;
            }

            set
            {
                if (value != this.secureNewPassword)
                {
                    this.secureNewPassword = value;

                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SecureNewPassword");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        public SecureString SecureConfirmedPassword
        {
            get
            {
                return this.secureConfirmedPassword;
            }

            set
            {
                if (value != this.secureConfirmedPassword)
                {
                    this.secureConfirmedPassword = value;

                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SecureConfirmedPassword");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        private readonly string serverAddress = string.Empty;

        public string ServerAddress
        {
            get
            {
                // The method type is compared as text against the name of the UserName enum
                // member.
                if (Global.RuntimeInfo.WorkingAuthenticationMethodType.Equals(AuthenticationMethod.UserName.ToString()))
                {
                    if (Global.UserConfig.Settings.ServerAddress != null)
                    {
                        return Global.UserConfig.Settings.ServerAddress;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return Resources.NA;
                }
            }
        }

        private readonly string serverPort = string.Empty;

        public string ServerPort
        {
            get
            {
                if (Global.RuntimeInfo.WorkingAuthenticationMethodType.Equals(AuthenticationMethod.UserName.ToString()))
                {
                    // The port number is formatted with the current culture.
                    return Global.UserConfig.Settings.ServerPort.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    return Resources.NA;
                }
            }
        }

        private string userName = string.Empty;

        public string UserName
        {
            get
            {
                // The getter does not read the userName field: it returns the working user name
                // from runtime info, or the NA text.
                if (Global.RuntimeInfo.WorkingAuthenticationMethodType.Equals(AuthenticationMethod.UserName.ToString()))
                {
                    return Global.RuntimeInfo.WorkingUserName;
                }
                else
                {
                    return Resources.NA;
                }
            }

            set
            {
                if (value != this.userName)
                {
                    this.userName = value;

                    // ValidateInput reads the UserName getter, not this field, so the new value
                    // does not change the result.
                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("UserName");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        private string oldPassword = string.Empty;

        public string OldPassword
        {
            get
            {
                return this.oldPassword;
            }

            set
            {
                if (value != this.oldPassword)
                {
                    this.oldPassword = value;

                    // The plain-text passwords trigger validation and notices, but ValidateInput
                    // checks only the SecureString properties, so these values do not change
                    // InputValidated by themselves.
                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("OldPassword");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        private string newPassword = string.Empty;

        public string NewPassword
        {
            get
            {
                return this.newPassword;
            }

            set
            {
                if (value != this.newPassword)
                {
                    this.newPassword = value;

                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("NewPassword");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        private string confirmedPassword = string.Empty;

        public string ConfirmedPassword
        {
            get
            {
                return this.confirmedPassword;
            }

            set
            {
                if (value != this.confirmedPassword)
                {
                    this.confirmedPassword = value;

                    this.inputValidated = this.ValidateInput();

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("ConfirmedPassword");
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        private bool inputValidated = false;

        public bool InputValidated
        {
            get
            {
                return this.inputValidated;
            }

            // Can be set directly, but the next change to any input overwrites it with
            // ValidateInput's result.
            set
            {
                if (value != this.inputValidated)
                {
                    this.inputValidated = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("InputValidated");
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// True only when the user name is non-empty and all three SecureString passwords have at
        /// least one character; for example, a filled old and new password with an empty
        /// confirmation gives false. It does not compare the new and confirmed passwords.
        /// </summary>
        private bool ValidateInput()
        {
            if (string.IsNullOrEmpty(this.UserName) ||
                this.SecureOldPassword.Length == 0 ||
                this.SecureNewPassword.Length == 0 ||
                this.SecureConfirmedPassword.Length == 0)
            {
                return false;
            }

            return true;
        }
    }
}
