using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Security;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Holds the password entries as SecureString. Server address, port and user name are read from
    /// RuntimeInfo on every get rather than stored.
    /// </summary>
    public class ChangePasswordContext : ContextBase
    {
        #region members

        private SecureString currentPassword;
        private SecureString newPassword;
        private SecureString reenterNewPassword;
        private readonly string serverAddress = string.Empty;
        private readonly string serverPort = string.Empty;
        private readonly string userName = string.Empty;
        private bool submitSuccess;

        #endregion

        /// <summary>
        /// All three passwords start null, so readers must handle null before the user types
        /// anything.
        /// </summary>
        public ChangePasswordContext()
        {
            this.currentPassword = null;
            this.newPassword = null;
            this.reenterNewPassword = null;
            this.submitSuccess = false;
        }

        /// <summary>
        /// Gets the server address.
        /// </summary>
        /// <value>The server address.</value>
        public string ServerAddress
        {
            get { return RuntimeInfo.ServerAddress; }
        }

        /// <summary>
        /// Gets the server port.
        /// </summary>
        /// <value>The server port.</value>
        public string ServerPort
        {
            // The port is converted to text with the current culture on each read.
            get { return RuntimeInfo.ServerPort.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Gets the username.
        /// </summary>
        /// <value>The username.</value>
        public string UserName
        {
            get { return RuntimeInfo.UserName; }
        }

        /// <summary>
        /// Gets or sets the currently login password.
        /// </summary>
        /// <value>The current password.</value>
        public SecureString CurrentPassword
        {
            get
            {
                return this.currentPassword;
            }
            set
            {
                // The comparison is by reference, so a new SecureString instance always notifies.
                // The previous instance is not disposed here.
                if (value != this.currentPassword)
                {
                    this.currentPassword = value;
                    this.RaisePropertyChanged(() => this.CurrentPassword);
                }
            }
        }

        /// <summary>
        /// Gets or sets the new password was entered again to confirm.
        /// </summary>
        /// <value>The new password again.</value>
        public SecureString ReenterNewPassword
        {
            get
            {
                return this.reenterNewPassword;
            }
            // Nothing in this class checks that this entry matches NewPassword.
            set
            {
                if (value != this.reenterNewPassword)
                {
                    this.reenterNewPassword = value;
                    this.RaisePropertyChanged(() => this.ReenterNewPassword);
                }
            }
        }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        /// <value>The new password.</value>
        public SecureString NewPassword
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
                    this.RaisePropertyChanged(() => this.NewPassword);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [submit success].
        /// </summary>
        /// <value><c>true</c> if [submit success]; otherwise, <c>false</c>.</value>
        public bool SubmitSuccess
        {
            get
            {
                return this.submitSuccess;
            }
            // Notifies regardless of IsLoading.
            set
            {
                if (value != this.submitSuccess)
                {
                    this.submitSuccess = value;
                    this.RaisePropertyChanged(() => this.SubmitSuccess);
                }
            }
        }
    }
}
