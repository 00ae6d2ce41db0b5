using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Security.SamlTokenComponent;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Command to save settings.
    /// </summary>
    internal class SaveSettingsCommand : CommandBase
    {
        /// <summary>
        /// Determines if the save command can be executed.
        /// 1. Radio Central cannot save connection setting.
        /// 2. Address is not null or empty.
        /// 3. Port number is greater that 0.
        /// 4. Server address or Port has been modified. 
        /// </summary>
        /// <param name="paras">parameter</param>
        /// <returns>true if can be executed, false otherwise.</returns>
        public override bool CanExecute(params object[] paras)
        {
            //prevent saving if the radio central role is not allowed
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(string.Empty))
            {
                return false;
            }


            // CanExecute reads index 0 without a null or length check, and ConvertParameter
            // returns null unless exactly one argument is passed.
            if (paras[0] is SettingsContext)
            {
                var conn = ConvertParameter(paras);
                if (string.IsNullOrWhiteSpace(conn.Address) || conn.Port <= 0)
                {
                    return false;
                }

                // Enablement compares the untrimmed address case-sensitively, while ExecuteCmd
                // compares the trimmed address without regard to case, so a change in case or
                // padding alone enables Save without dropping the session.
                if (!string.Equals((paras[0] as SettingsContext).Connection.Address, UserConfig.Settings.ServerAddress, StringComparison.Ordinal))
                {
                    return true;
                }
                if ((paras[0] as SettingsContext).Connection.Port != UserConfig.Settings.ServerPort)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Updates the setting info.
        /// </summary>
        /// <param name="paras">paras</param>
        /// <returns>true</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Must run before the comparison below; the result is dereferenced without a null
            // check.
            var connection = ConvertParameter(paras);
            // When config changes, disconnect from current session before switching to new settings.
            if (!string.Equals(UserConfig.Settings.ServerAddress, connection.Address.Trim(), StringComparison.OrdinalIgnoreCase) ||
                UserConfig.Settings.ServerPort != connection.Port)
            {
                // Changing the server marks the current session disconnected, so the next use
                // reconnects to the new server.
                RuntimeInfo.IsCurrentSessionConnected = false;
            }
            else
            {
                //only update the setting in memory for current session
                RuntimeInfo.IsCurrentSessionConnected = RuntimeInfo.IsConnected;
            }
            // Hosted deployment wins over a localhost or Active Directory address; both of those
            // skip authentication, and everything else uses secured authentication.
            if (RuntimeInfo.IsHostedDeployment)
            {
                RuntimeInfo.AuthenticationMethodType = AuthMethod.HostedAuthentication.ToString();
            }
            else if (Utility.CheckIfLocalHost(connection.Address.Trim()))
            {
                RuntimeInfo.AuthenticationMethodType = AuthMethod.NoAuthentication.ToString();
            }
            else if (Utility.CheckIfActiveDirectory())
            {
                RuntimeInfo.AuthenticationMethodType = AuthMethod.NoAuthentication.ToString();
            }
            else
            {
                RuntimeInfo.AuthenticationMethodType = AuthMethod.SecuredAuthentication.ToString();
            }
            // The address and port are stored trimmed, and only in runtime state here.
            RuntimeInfo.ServerAddress = connection.Address.Trim();
            RuntimeInfo.ServerPort = connection.Port;
            (paras[0] as SettingsContext).IsSaved = true;

            return true;
        }

        /// <summary>
        /// Converts the parameter.
        /// </summary>
        /// <param name="paras">paras</param>
        /// <returns>Connection</returns>
        private Connection ConvertParameter(object[] paras)
        {
            Connection connection = null;
            try
            {
                if (paras.Length == 1 && paras[0] is SettingsContext)
                {
                    connection = (paras[0] as SettingsContext).Connection;
                }
            }
            catch (Exception)
            {
                throw new ArgumentException("Illegal argument type. Expect: UM.Connection.");
            }
            return connection;
        }
    }
}
