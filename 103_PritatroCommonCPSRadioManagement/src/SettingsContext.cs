using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Represents the settings context.
    /// </summary>
    public class SettingsContext : ContextBase
    {
        #region Fields..
        //Private fields of the settings context
        private Connection connection;
        private RMUserPassword rmUserPassword;
        private Langauge appLanguage;
        private ButtonBarMode buttonBarMode;
        private DealerInfo dealerInfo;
        private DBSizeInfo dbSizeInfo;
        private HiddenMessage hiddenMessage;
        private LogSetting _logSetting;
        private RoleSetting role;
        private bool serverConnectedWithUserName;
        private bool isConnected;

        #endregion Fields..
        #region Constructor..
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SettingsContext()
        {
            connection = new Connection();
            rmUserPassword = new RMUserPassword();
            appLanguage = new Langauge();
            buttonBarMode = new ButtonBarMode();
            dealerInfo = new DealerInfo();
            // This goes through the property setter rather than the field, so it can raise a
            // DBSizeInfo change notification during construction, unlike the other members.
            this.DBSizeInfo = new DBSizeInfo();
            hiddenMessage = new HiddenMessage();
            _logSetting = new LogSetting();
            role = new RoleSetting();

            // A username login only counts while the runtime reports a live connection, so a
            // disconnected session with the "UserName" method still yields false here.
            if (RuntimeInfo.WorkingAuthenticationMethodType == "UserName" && RuntimeInfo.IsConnected)
            {
                this.ServerConnectedWithUserName = true;
            }
            else
            {
                this.ServerConnectedWithUserName = false;
            }

            // Takes the connection state once at construction; later changes arrive only through
            // the handler subscribed below.
            this.IsConnected = RuntimeInfo.IsConnected;
            // The handler re-reads RuntimeInfo on every event, so the two flags always follow the
            // global state rather than the event arguments.
            RuntimeInfo.RaiseConnectionChangeEvent += new RuntimeInfo.ConnectionChangeEventHandler(ConnectionChangeEventHandler);
        }

        #endregion Constructor..
        #region Properties..
        /// <summary>
        /// Provides access to the system connection.
        /// </summary>
        public Connection Connection
        {
            get
            {
                return connection;
            }
            set
            {
                // Reference comparison: assigning the same instance does not notify even if its
                // contents changed, so bindings to inner values need the inner object to notify.
                if (value != connection)
                {
                    connection = value;
                    RaisePropertyChanged("Connection");
                }
            }
        }

        /// <summary>
        /// Provides access to the RM's user password in Windows authentication mode.
        /// </summary>
        public RMUserPassword RMUserPassword
        {
            get
            {
                return rmUserPassword;
            }
            set
            {
                if (value != rmUserPassword)
                {
                    rmUserPassword = value;
                    RaisePropertyChanged("RMUserPassword");
                }
            }
        }

        /// <summary>
        /// Provides access to the language settings.
        /// </summary>
        public Langauge Language
        {
            get
            {
                return appLanguage;
            }
            set
            {
                if (value != appLanguage)
                {
                    appLanguage = value;
                    RaisePropertyChanged("Language");
                }
            }
        }

        /// <summary>
        /// Provides access to the window buttons bar's mode.
        /// </summary>
        public ButtonBarMode ButtonBarMode
        {
            get
            {
                return buttonBarMode;
            }
            set
            {
                if (value != buttonBarMode)
                {
                    buttonBarMode = value;
                    RaisePropertyChanged("ButtonBarMode");
                }
            }
        }

        /// <summary>
        /// Provides access to the dealer infomation settings.
        /// </summary>
        public DealerInfo DealerInfo
        {
            get
            {
                return dealerInfo;
            }
            set
            {
                if (value != dealerInfo)
                {
                    dealerInfo = value;
                    RaisePropertyChanged("DealerInfo");
                }
            }
        }

        /// <summary>
        /// Provides access to the database size information.
        /// </summary>
        public DBSizeInfo DBSizeInfo
        {
            get
            {
                return dbSizeInfo;
            }
            set
            {
                if (value != dbSizeInfo)
                {
                    dbSizeInfo = value;
                    RaisePropertyChanged("DBSizeInfo");
                }
            }
        }

        /// <summary>
        /// Provides access to the hidden message.
        /// </summary>
        public HiddenMessage HiddenMessage
        {
            get
            {
                return hiddenMessage;
            }
            set
            {
                if (value != hiddenMessage)
                {
                    hiddenMessage = value;
                    RaisePropertyChanged("HiddenMessage");
                }
            }
        }

        /// <summary>
        /// Provides access to indicate whether the client is connected to server.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                // The equality guard stops repeated events with an unchanged state from raising
                // redundant notifications.
                if (value != isConnected)
                {
                    isConnected = value;
                    RaisePropertyChanged("IsConnected");
                }
            }
        }

        /// <summary>
        /// Provides access to indicate whether the client is connected to server with username/password login.
        /// </summary>
        public bool ServerConnectedWithUserName
        {
            get
            {
                return serverConnectedWithUserName;
            }
            set
            {
                if (value != serverConnectedWithUserName)
                {
                    serverConnectedWithUserName = value;
                    RaisePropertyChanged("ServerConnectedWithUserName");
                }
            }
        }

        /// <summary>
        /// Provides access to the application's log settings.
        /// </summary>
        public LogSetting LogSetting
        {
            get
            {
                return _logSetting;
            }
            set
            {
                if (value != _logSetting)
                {
                    _logSetting = value;
                    RaisePropertyChanged("LogSetting");
                }
            }
        }

        /// <summary>
        /// Provides access to the login user's role setting.
        /// </summary>
        public RoleSetting RoleSetting
        {
            get
            {
                return role;
            }
            set
            {
                if (value != role)
                {
                    role = value;
                    RaisePropertyChanged("RoleSetting");
                }
            }
        }

        /// <summary>
        /// Provides access to indicate whether the settings have been saved.
        /// </summary>
        public bool IsSaved { get; set; }
        #endregion Properties..
        #region RaiseConnectionChangeEvent Event handler

        /// <summary>
        /// Event handler for change event.
        /// </summary>
        /// <param name="e">Connection change event.</param>
        public void ConnectionChangeEventHandler(RuntimeInfo.ConnectionChangeEvent e)
        {
            // This must repeat the same rule as the constructor so both flags stay consistent,
            // whichever path sets them.
            if (RuntimeInfo.WorkingAuthenticationMethodType == "UserName" && RuntimeInfo.IsConnected)
            {
                this.ServerConnectedWithUserName = true;
            }
            else
            {
                this.ServerConnectedWithUserName = false;
            }

            // This is set after ServerConnectedWithUserName, so listeners reacting to IsConnected
            // see the login flag already updated.
            this.IsConnected = RuntimeInfo.IsConnected;
        }
        #endregion
    }
}
