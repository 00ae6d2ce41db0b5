/*
 * Serves as the view model for adding an IP program system. It holds an alias, a host, a port
 * (default 50000), a network ID (default 1), an authentication key and one visibility flag per
 * field. Setting IPProgramSystemType recomputes the flags through SetVisibilities and re-raises
 * the Port and HostNameOrAddress notifications. All notifications are skipped while the inherited
 * IsLoading is true. The indexer reports a field's error from its matching error string, and
 * CleanErrors resets those strings. GenerateIPProgramSystem copies the entered values into a new
 * IPProgramSystem built for the chosen type.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Windows;
using System.Windows.Media.Animation;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddIPProgramSystemContext : ContextBase
    {
        public AddIPProgramSystemContext() : base()
        {
            // Applies the visibility flags for the field's initial type value before any setter
            // runs. If that value matches none of the three handled cases, every flag keeps its
            // default of false.
            SetVisibilities();
        }

        private Server.CommonDBConstants.IPProgramSystemType ipProgramSystemType;
        public Server.CommonDBConstants.IPProgramSystemType IPProgramSystemType
        {
            get
            {
                return ipProgramSystemType;
            }
            set
            {
                // Assigning the type it already holds does nothing, so the flags are not
                // recomputed and no notification is raised.
                if (value != ipProgramSystemType)
                {
                    ipProgramSystemType = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IPProgramSystemType");
                    }

                    // Runs even while IsLoading is true, so the flags always follow the type and
                    // only the notifications are held back. Each flag setter also checks IsLoading
                    // on its own.
                    SetVisibilities();
                    if (!IsLoading)
                    {
                        // Port and HostNameOrAddress are re-raised after a type change even though
                        // their values did not change, so anything bound to them re-reads them
                        // once the set of visible fields has changed.
                        RaisePropertyChanged("Port");
                    }

                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HostNameOrAddress");
                    }
                }
            }
        }


        private string alias;
        public string Alias
        {
            get
            {
                return alias;
            }
            set
            {
                // Uses an ordinal comparison, so a change in case counts as a change. Null equals
                // null, but null and an empty string differ, so clearing a null alias to "" still
                // raises.
                if (!string.Equals(value, alias, StringComparison.Ordinal))
                {
                    alias = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Alias");
                    }
                }
            }
        }

        private string hostNameOrAddress;
        public string HostNameOrAddress
        {
            get
            {
                return hostNameOrAddress;
            }
            set
            {
                if (!string.Equals(value, hostNameOrAddress, StringComparison.Ordinal))
                {
                    hostNameOrAddress = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HostNameOrAddress");
                    }
                }
            }
        }

        /// <summary>
        /// Nullable so that a cleared field can hold null. A new context starts at 50000 until the
        /// user edits it.
        /// </summary>
        private Nullable<int> port = 50000;

        public Nullable<int> Port
        {
            get
            {
                return port;
            }
            set
            {
                // Lifted nullable comparison: null to 5 counts as a change, and null to null does
                // not.
                if (port != value)
                {
                    port = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Port");
                    }
                }
            }
        }


        /// <summary>
        /// Starts at 1, and is copied as-is by GenerateIPProgramSystem even when the network ID
        /// field is hidden.
        /// </summary>
        private Nullable<int> networkID = 1;
        public Nullable<int> NetworkID
        {
            get
            {
                return networkID;
            }
            set
            {
                if (networkID != value)
                {
                    networkID = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("NetworkID");
                    }
                }
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null. An untouched key is therefore copied as "",
        /// while an untouched alias or host is copied as null.
        /// </summary>
        private string authenticationKey = string.Empty;
        public string AuthenticationKey
        {
            get
            {
                return authenticationKey;
            }
            set
            {
                if (!string.Equals(value, authenticationKey, StringComparison.Ordinal))
                {
                    authenticationKey = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("AuthenticationKey");
                    }
                }
            }
        }

        /// <summary>
        /// This and the next four flags are normally written by SetVisibilities. They are public
        /// and settable, so a direct write holds only until the type changes again.
        /// </summary>
        private bool isNetworkIDVisible;
        public bool IsNetworkIDVisible
        {
            get
            {
                return isNetworkIDVisible;
            }
            set
            {
                if (value != isNetworkIDVisible)
                {
                    isNetworkIDVisible = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsNetworkIDVisible");
                    }
                }
            }
        }

        private bool isAuthenticationKeyVisible;
        public bool IsAuthenticationKeyVisible
        {
            get
            {
                return isAuthenticationKeyVisible;
            }
            set
            {
                if (value != isAuthenticationKeyVisible)
                {
                    isAuthenticationKeyVisible = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsAuthenticationKeyVisible");
                    }
                }
            }
        }

        private bool isCMSSHostNameOrAddressVisible;
        public bool IsCMSSHostNameOrAddressVisible
        {
            get
            {
                return isCMSSHostNameOrAddressVisible;
            }
            set
            {
                if (value != isCMSSHostNameOrAddressVisible)
                {
                    isCMSSHostNameOrAddressVisible = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsCMSSHostNameOrAddressVisible");
                    }
                }
            }
        }

        private bool isMasterHostNameOrAddressVisible;
        public bool IsMasterHostNameOrAddressVisible
        {
            get
            {
                return isMasterHostNameOrAddressVisible;
            }
            set
            {
                if (value != isMasterHostNameOrAddressVisible)
                {
                    isMasterHostNameOrAddressVisible = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsMasterHostNameOrAddressVisible");
                    }
                }
            }
        }

        private bool isPortVisible;
        public bool IsPortVisible
        {
            get
            {
                return isPortVisible;
            }
            set
            {
                if (value != isPortVisible)
                {
                    isPortVisible = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsPortVisible");
                    }
                }
            }
        }

        /// <summary>
        /// These are plain auto-properties with no change notification. Code outside this class
        /// fills them, the indexer reads them, and CleanErrors empties them.
        /// </summary>
        public string PortError { get; set; }
        public string NetworkIDError { get; set; }
        public string HostNameOrAddressError { get; set; }
        public string AliasError { get; set; }
        public string AuthenticationKeyError { get; set; }
        
        /// <summary>
        /// Maps each of the five editable property names to its error string. If Validate rejects
        /// that string, the indexer returns the inherited Error; otherwise it returns empty. For
        /// example, this["Port"] yields Error when Validate(PortError) is false, while
        /// this["IsPortVisible"] or any unlisted name always yields "".
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "Port":
                        {
                            if (!this.Validate(this.PortError))
                            {
                                return this.Error;
                            }
                            break;
                        }
                    case "NetworkID":
                        {
                            if (!this.Validate(this.NetworkIDError))
                            {
                                return this.Error;
                            }
                            break;
                        }
                    case "Alias":
                        {
                            if (!this.Validate(this.AliasError))
                            {
                                return this.Error;
                            }
                            break;
                        }
                    case "HostNameOrAddress":
                        {
                            if (!this.Validate(this.HostNameOrAddressError))
                            {
                                return this.Error;
                            }
                            break;
                        }
                    case "AuthenticationKey":
                        {
                            if (!this.Validate(this.AuthenticationKeyError))
                            {
                                return this.Error;
                            }
                            break;
                        }
                }
                // An empty string means no error for that property, and it is also the answer for
                // names the switch does not handle.
                return String.Empty;
            }
        }
       
        /// <summary>
        /// The factory chooses the model for the current type. All five values are then copied
        /// whatever the visibility flags say, so a hidden port such as the default 50000 for
        /// IPBased is still carried over.
        /// </summary>
        public IPProgramSystem GenerateIPProgramSystem()
        {

            IPProgramSystem system = IPProgramSystem.CreateNewIPProgramSystemUIModel(this.IPProgramSystemType);
            system.Validator = this.Validator;
            system.Alias = this.Alias;
            system.HostNameOrAddress = this.HostNameOrAddress;
            
            system.Port = this.Port;
            system.NetworkID = this.NetworkID;
            system.AuthenticationKey = this.AuthenticationKey;
            return system;
        }


        /// <summary>
        /// The base class cleans its errors first, then all five field error strings are set to
        /// empty. Their setters raise no notification.
        /// </summary>
        public override void CleanErrors()
        {
            base.CleanErrors();

            this.PortError = string.Empty;
            this.NetworkIDError = string.Empty;
            this.HostNameOrAddressError = string.Empty;
            this.AliasError = string.Empty;
            this.AuthenticationKeyError = string.Empty;
        }

        /// <summary>
        /// For IPBased, only the CMSS host is shown. For TrboDataGateway, the network ID, CMSS host
        /// and port are shown. For Mototrbo, the authentication key, master host and port are
        /// shown.
        /// </summary>
        private void SetVisibilities()
        {
            switch (ipProgramSystemType)
            {
                case Server.CommonDBConstants.IPProgramSystemType.IPBased:
                    this.IsNetworkIDVisible = false;
                    this.IsAuthenticationKeyVisible = false;
                    this.IsMasterHostNameOrAddressVisible = false;
                    this.IsCMSSHostNameOrAddressVisible = true;
                    this.IsPortVisible = false;
                    break;
                case Server.CommonDBConstants.IPProgramSystemType.TrboDataGateway:
                    this.IsNetworkIDVisible = true;
                    this.IsAuthenticationKeyVisible = false;
                    this.IsMasterHostNameOrAddressVisible = false;
                    this.IsCMSSHostNameOrAddressVisible = true;
                    this.IsPortVisible = true;
                    break;
                case Server.CommonDBConstants.IPProgramSystemType.Mototrbo:
                    this.IsNetworkIDVisible = false;
                    this.IsAuthenticationKeyVisible = true;
                    this.IsMasterHostNameOrAddressVisible = true;
                    this.IsCMSSHostNameOrAddressVisible = false;
                    this.IsPortVisible = true;
                    break;
                // Any other type value leaves every flag as the previous type set it.
                default:
                    break;
            }
        }
    }
}
