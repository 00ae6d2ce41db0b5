/*
 * Keeps process-wide session state for the radio management client in static members: connection
 * status, server endpoint, credentials and their working copies, agency and PAC identity, and
 * deployment flags. Most members are plain settable slots that other code reads and writes. A few
 * are computed from them, such as IsHostedDeployment, IsRadioCentralCustomerMode and
 * IsReduceShareableSetMode. Setting IsConnected to a new value stores it and then calls the
 * handler in RaiseConnectionChangeEvent, if one is set. ApplicationIcon is built on first read
 * from OperationMode, RadioCentral and CPSLite, so those need to be set before that read.
 */
using System;
using System.Security;
using System.Windows.Media.Imaging;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.Security.SamlCommonUtility.Models;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public static class RuntimeInfo
    {
        public class ConnectionChangeEvent : EventArgs
        {
            public ConnectionChangeEvent(bool connected)
            {
                Connected = connected;
            }

            public bool Connected { get; set; }
        }

        public delegate void ConnectionChangeEventHandler(ConnectionChangeEvent e);

        public const string AuthUserName = "UserName";
        public const string AuthWindows = "Windows";
        public const string AuthJwtToken = "JwtToken";


        public const string CPS = "{8442AEE9-C610-4FEB-8577-2977C98C6DE2}";

        public static object ActiveDataContext { get; set; }

        public static object CachedDataContext { get; set; }

        public static string ActiveMainModule { get; set; }

        public static string ActiveMainView { get; set; }

        public static ConnectionFailureReasonID ConnectionFailureReason { get; set; }

        public static string AutoUpdate { get; set; }

        /// <summary>
        /// Defaults to Fleet, so IsOperationModeSingle starts false and the icon choice follows the
        /// Fleet branch unless the mode is changed first.
        /// </summary>
        public static OperationMode OperationMode { get; set; } = OperationMode.Fleet;

        /// <summary>
        /// This is a settable delegate property, not an event, so assigning it replaces any earlier
        /// handler. The IsConnected setter invokes it synchronously.
        /// </summary>
        public static ConnectionChangeEventHandler RaiseConnectionChangeEvent { get; set; }

        public static bool IsConnected
        {
            get => isConnected;
            set
            {
                // Setting the same value raises nothing. For example, setting false at startup is
                // silent because the backing field already starts false.
                if (value != isConnected)
                {
                    // The field is updated before the handler runs, so a handler that reads
                    // IsConnected sees the new value.
                    isConnected = value;

                    if (RaiseConnectionChangeEvent != null)
                    {
                        var e = new ConnectionChangeEvent(value);
                        RaiseConnectionChangeEvent(e);
                    }
                }
            }
        }

        private static bool isConnected;

        public static bool IsOperationModeSingle => RuntimeInfo.OperationMode == OperationMode.Single;

        public static bool IsCurrentSessionConnected { get; set; }

        public static bool IsConnecting { get; set; }

        public static bool IsJwtTokenRefreshing { get; set; }

        public static bool IsNotSetup { get; set; }

        public static bool IsCancelled { get; set; }

        /// <summary>
        /// True in Single mode, or whenever the PAC identifier is neither PCR nor TELTERA (Unspecified
        /// included).
        /// </summary>
        public static bool IsReduceShareableSetMode => (OperationMode == OperationMode.Single || (PACIdentifier != PACIdentifier.PCR && PACIdentifier != PACIdentifier.TELTERA));

        /// <summary>
        /// Always false.
        /// </summary>
        public static bool IsSupportSingleReadOperation => false;

        public static string ServerAddress { get; set; }

        public static int ServerPort { get; set; }

        public static string AuthenticationMethodType { get; set; }

        public static string WorkingAuthenticationMethodType { get; set; }

        public static string UserName { get; set; }

        public static string UserEmail { get; set; }

        public static SecureString SecurePassword { get; set; }

        public static string WorkingUserName { get; set; }

        public static SecureString WorkingSecurePassword { get; set; }

        public static string AgencyName { get; set; }

        public static AgencyRole AgencyRole { get; set; }

        public static string JwtToken { get; set; }

        public static string WorkingJwtToken { get; set; }

        public static string RefreshToken { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, so callers can read it before login without
        /// a null check.
        /// </summary>
        public static string AgencyId { get; set; } = string.Empty;

        public static PACIdentifier PACIdentifier { get; set; }

        public static bool IsMaintenanceMode { get; set; }

        /// <summary>
        /// True only for Unspecified and PCR, so TELTERA returns false. In Fleet mode, Unspecified
        /// makes both this and IsReduceShareableSetMode true.
        /// </summary>
        public static bool IsRadioConversionSupported => (PACIdentifier == PACIdentifier.Unspecified || PACIdentifier == PACIdentifier.PCR);

        public static bool RedirectWhenStartFromCPS { get; set; }

        public static bool ReloadConfiguration { get; set; }

        public static string[] LandPageArray { get; set; }

        public static DBMigrationInfo DBMigrationInfo { get; set; }

        public static DBUpgradeVersionInfo DBUpgradeVersionInfo { get; set; }

        public static string ServerHostID { get; set; }

        public static bool IsRefreshWholeSetWhenNotifyAllTopLevelSetCategorysRefresh { get; set; }

        public static bool IsDASTRO()
        {
            // Asks VersionInfoHelper on every call; the result is not cached here.
            return Pritatro.CommonCPS.Server.EntityModel.VersionInfoHelper.IsDFlagExisted(Pritatro.Common.Communication.CommonUtil.DFlagType.IsDASTRO);
        }

        /// <summary>
        /// is radioCentral server
        /// </summary>
        public static bool RadioCentralServer { get; set; }

        /// <summary>
        /// Requires both flags. RadioCentral alone without RadioCentralServer is not hosted.
        /// </summary>
        public static bool IsHostedDeployment => RadioCentral && RadioCentralServer;

        /// <summary>
        /// is radio central customer mode
        /// </summary>
        public static bool IsRadioCentralCustomerMode => RadioCentral && !IsMaintenanceMode;

        public static bool RadioCentral { get; set; }

        public static bool CPSLite { get; set; }

        public const string RMDiscoveryServer = "RMDiscoveryServer";

        public static string ComponentName_CPS = "CPS";

        public static string ComponentName_RMC = "RMC";

        public static BitmapFrame ApplicationIcon
        {
            get
            {
                // The icon is created once and then reused, so later changes to OperationMode,
                // RadioCentral or CPSLite do not change it.
                if (_applicationIcon == null)
                {
                    string applicationIconName = GetAplicationIconName();
                    // Builds a WPF pack URI into the icons assembly's RMC folder, using the file
                    // name chosen by GetAplicationIconName.
                    _applicationIcon = BitmapFrame.Create(new Uri("pack://application:,,,/Pritatro.CommonCPS.RadioManagement.Icons;component/RMC/" + applicationIconName, UriKind.RelativeOrAbsolute));
                }

                return _applicationIcon;
            }
        }

        static BitmapFrame _applicationIcon = null;

        public static string GetConnectionInfo()
        {
            if (IsHostedDeployment)
            {
                // Hosted deployments identify the session by agency rather than by server. The
                // result is the agency name, a dash, and the enum name of the role; a null
                // AgencyName concatenates as empty.
                return AgencyName + " - " + AgencyRole.ToString();
            }
            else
            {
                // Other deployments show the server address, or an empty string when it is unset.
                return ServerAddress ?? "";
            }
        }

        private static string GetAplicationIconName()
        {
            // For example, Fleet with RadioCentral gives rm_cm.ico, while Single with CPSLite
            // gives cps20lite.ico. Any mode other than Fleet falls through to the cps20 names.
            if (OperationMode == OperationMode.Fleet)
            {
                return RadioCentral ? "rm_cm.ico" : "rm.ico";
            }
            
            return CPSLite ? "cps20lite.ico" : "cps20.ico";
        }

        public static long ElapsedMillisecondsToUI = 0;

        public static readonly bool IsNewConvertTemplateToConfigEnabled = true;

    }
}
