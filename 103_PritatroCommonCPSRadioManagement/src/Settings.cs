/*
 * A bindable view-model for application settings: server address and port, identity-server
 * address, authentication method choices and selection, a startup flag and a job switchover delay.
 * Each setter stores only a changed value. It raises PropertyChanged with the property's name
 * unless IsLoading is set.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.Generic;

    public class Settings : UIModelBase
    {
        #region Private Fields
        private int jobSwitchoverDelay;

        private int serverPort;

        private string serverAddress;

        private string identityServerAddress;

        private string authenticationMethodType;

        private bool serverSettingsOnStartup;

        private IList<string> authenticationMethodSource;
        #endregion

        #region Public Properties
        public int JobSwitchoverDelay
        {
            get { return this.jobSwitchoverDelay; }
            set
            {
                // Compares through the property getter, which reads the same field, so the effect
                // matches the other setters.
                if (value != JobSwitchoverDelay)
                {
                    this.jobSwitchoverDelay = value;
                    // While loading the value is still stored; only the notification is held back.
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("JobSwitchoverDelay");
                    }
                }
            }
        }

        public IList<string> AuthenticationMethodSource
        {
            get { return this.authenticationMethodSource; }
            set
            {
                // Reference comparison: assigning a different list with the same items still
                // notifies, while changing items inside the current list raises nothing.
                if (value != this.authenticationMethodSource)
                {
                    this.authenticationMethodSource = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("AuthenticationMethodSource");
                    }
                }
            }
        }

        public string AuthenticationMethodType
        {
            get { return this.authenticationMethodType; }
            set
            {
                // String comparison is by value, so assigning an equal string raises no
                // notification.
                if (value != this.authenticationMethodType)
                {
                    this.authenticationMethodType = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("AuthenticationMethodType");
                    }
                }
            }
        }

        public string IdentityServerAddress
        {
            get { return this.identityServerAddress; }
            set
            {
                if (value != this.identityServerAddress)
                {
                    this.identityServerAddress = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("IdentityServerAddress");
                    }
                }
            }
        }

        public string ServerAddress
        {
            get { return this.serverAddress; }
            set
            {
                if (value != this.serverAddress)
                {
                    this.serverAddress = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("ServerAddress");
                    }
                }
            }
        }

        public int ServerPort
        {
            get { return this.serverPort; }
            set
            {
                // Any integer is accepted; no range check is made here.
                if (value != this.serverPort)
                {
                    this.serverPort = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("ServerPort");
                    }
                }
            }
        }

        public bool ServerSettingsOnStartup
        {
            get { return this.serverSettingsOnStartup; }
            set
            {
                if (value != this.serverSettingsOnStartup)
                {
                    this.serverSettingsOnStartup = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("ServerSettingsOnStartup");
                    }
                }
            }
        }
        #endregion
    }
}
