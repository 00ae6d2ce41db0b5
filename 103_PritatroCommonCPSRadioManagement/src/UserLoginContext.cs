/*
 * Holds login form input: a user name, the password as a SecureString, a success flag, and a
 * server address and port. Each setter notifies on change with no IsLoading check. The address and
 * port getters read from RuntimeInfo, with the port turned into text using the current culture.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Security;
    using Pritatro.CommonCPS.RadioManagement.Global;

    /// <summary>
    /// Defines the <see cref="UserLoginContext" />.
    /// </summary>
    public class UserLoginContext : ContextBase
    {
        private string userName;

        private SecureString password;

        private bool submitSuccess;

        private string serverAddress;

        private string serverPort;

        /// <summary>
        /// Strings start empty rather than null, and there is no password until one is assigned.
        /// </summary>
        public UserLoginContext()
        {
            this.userName = string.Empty;
            this.password = null;
            this.submitSuccess = false;
            this.serverAddress = string.Empty;
            this.serverPort = string.Empty;
        }

        /// <summary>
        /// Gets or sets the UserName.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                // String comparison is by value, so entering the same name again raises nothing.
                if (value != this.userName)
                {
                    this.userName = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        public SecureString Password
        {
            get
            {
                return this.password;
            }
            set
            {
                // SecureString has no value equality, so this compares references; assigning a new
                // instance with the same characters still notifies.
                if (value != this.password)
                {
                    this.password = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SubmitSuccess.
        /// </summary>
        public bool SubmitSuccess
        {
            get
            {
                return this.submitSuccess;
            }
            set
            {
                // Notifies only when the flag flips, so setting true twice in a row raises one
                // event.
                if (value != this.submitSuccess)
                {
                    this.submitSuccess = value;
                    this.RaisePropertyChanged("SubmitSuccess");
                }
            }
        }

        public string ServerAddress 
        {
            get
            {
                return RuntimeInfo.ServerAddress;
            }

            set
            {
                if(value != this.serverAddress) 
                {
                    this.serverAddress = value;
                    this.RaisePropertyChanged("ServerAddress");
                }
            }
        }

        public string ServerPort
        {
            get
            {
                // Uses CurrentCulture for the number format instead of the invariant culture.
                return RuntimeInfo.ServerPort.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }

            set
            {
                if(value != this.serverPort)
                {
                    this.serverPort = value;
                    this.RaisePropertyChanged("ServerPort");
                }
            }
        }
    }
}
