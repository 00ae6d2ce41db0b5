using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The context used when request user to enter or create a password.
    /// </summary>
    public class PasswordContext : ContextBase
    {
        /// <summary>
        /// Plain-text password typed by the user; it is held in memory and raised to bindings like
        /// any other property.
        /// </summary>
        private string _password;

        /// <summary>
        /// Gets and sets the password to be created by user.
        /// </summary>
        public string Password
        {
            get => _password;
            set
            {
                if (value != _password)
                {
                    _password = value;
                    RaisePropertyChanged(nameof(Password));
                }
            }
        }

        private string _passwordHash;

        /// <summary>
        /// Gets and sets the hashed valued of password
        /// </summary>
        public string PasswordHash
        {
            get => _passwordHash;
            set
            {
                if (value != _passwordHash)
                {
                    _passwordHash = value;
                    RaisePropertyChanged(nameof(PasswordHash));
                }
            }
        }

        private bool _usingMasterPassword;

        public bool UsingMasterPassword
        {
            get => _usingMasterPassword;
            set
            {
                if (value != _usingMasterPassword)
                {
                    _usingMasterPassword = value;
                    RaisePropertyChanged(nameof(UsingMasterPassword));
                }
            }
        }
        public UserOperationType Operation { get; set; }

        private DeviceInfo _device;

        /// <summary>
        /// The setter always stores the value and raises no change notification, so bindings on
        /// Device are not refreshed.
        /// </summary>
        public DeviceInfo Device
        {
            get => _device;
            set
            {
                _device = value;
                if (_device != null)
                {
                    // IsRadioValidating is only recomputed for a non-null PCRDeviceInfo under the
                    // PCR PAC; in every other case it keeps its previous value.
                    var pac = RuntimeInfo.PACIdentifier;
                    if (pac == PACIdentifier.PCR)
                    {
                        if (_device is PCRDeviceInfo pcrDevice)
                        {
                            PasswordPolicy? policy = pcrDevice.PasswordStatus?.Policy;
                            // A missing status or policy counts as not validating, and any policy
                            // other than NONE counts as validating.
                            IsRadioValidating = policy == null ? false : (int)PasswordPolicy.NONE != (int)policy;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// XPBA GUID needed when changing passwords via Cloud Services
        /// </summary>
        public Guid? XpbaGuid { get; set; }

        /// <summary>
        /// Gets and sets a flag whether the password is valid.
        /// For a master password, it could be invalid if
        /// the password doesn't match the hashed password
        /// of all radios. Or, for a newly generated master
        /// password, it could be invalid if the number of chars of
        /// password is not equal to 32 (16).
        /// </summary>
        public bool Valid { get; set; }

        public PasswordStatus Status { get; set; }

        /// <summary>
        /// Plain auto-property with no notification, so a view bound to it does not see later
        /// changes.
        /// </summary>
        public bool IsRadioValidating { get; set; }
        
    }

    /// <summary>
    /// Adds nothing to SelectDeviceContext, so it can be told apart by type alone.
    /// </summary>
    public class UpdateDeviceContext : SelectDeviceContext
    {
        public UpdateDeviceContext()
        {

        }
    }
}
