/*
 * Changes the signed-in user's password on the discovery server. CanExecute reads the
 * RMUserPassword from a SettingsContext. It requires all three password boxes to be filled and a
 * live connection that uses the "UserName" authentication method. ExecuteCmd checks that the new
 * and confirmed passwords match, opens a SAML-token channel authenticated with the user name and
 * old password, and calls ChangePassword. On status 0 it copies the new password into RuntimeInfo.
 * Failures surface as LegacyCommonException with a CommonErrorCode, and the helpers read
 * SecureString values through unmanaged buffers that are zeroed before being freed.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Security.SamlTokenComponent;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.Windows;
using CommonError = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ChangeRmUserPasswordCommand : CommandBase
    {
        /// <summary>
        /// Builds a channel to the "RMDiscoveryServer" endpoint from the given user type,
        /// authentication type, host and port, with no user name or password supplied.
        /// </summary>
        public static IRMServiceManagement GetChannel(string currentUserType, string authType, string discoveryHost, int discoveryPort)
        {
            string identifier = "RMDiscoveryServer";
            return SamlTokenHelper.CreateClientChannelEx2<IRMServiceManagement>(currentUserType,
                authType,
                discoveryHost,
                discoveryPort,
                identifier,
                String.Empty,
                (string)null, (SecureString)null,
                false,
                5,
                2000,
                "", "", "").CreateChannel();
        }

        #region Override Methods
        public override bool CanExecute(params object[] paras)
        {
            RMUserPassword userPassword = ConvertParameter(paras);
            bool flag = userPassword.SecureOldPassword.Length != 0 && userPassword.SecureNewPassword.Length != 0 && userPassword.SecureConfirmedPassword.Length != 0;
            bool isUserNameConnected = (RuntimeInfo.WorkingAuthenticationMethodType.Equals("UserName") && RuntimeInfo.IsConnected);

            return flag && isUserNameConnected;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            RMUserPassword userPassword = ConvertParameter(paras);
            // Compared before any network work, so a mismatch fails fast with PasswordNotMatch and
            // no channel is opened.
            if (!SecureStringEqual(userPassword.SecureNewPassword, userPassword.SecureConfirmedPassword))
            {
                throw new LegacyCommonException(CommonError.PasswordNotMatch);
            }
            string userName = userPassword.UserName;
            IRMServiceManagement discoveryServiceManagementChannel;
            // Any failure while creating the channel, whatever its cause, is reported as
            // CannotConnectServer.
            try
            {
                discoveryServiceManagementChannel = SamlTokenHelper.CreateClientChannelEx2<IRMServiceManagement>(
                    "{8442AEE9-C610-4FEB-8577-2977C98C6DE2}",
                    RuntimeInfo.WorkingAuthenticationMethodType,
                    UserConfig.Settings.ServerAddress,
                    UserConfig.Settings.ServerPort,
                    "RMDiscoveryServer",
                    RuntimeInfo.PACIdentifier.ToString(),
                    userName,
                    userPassword.SecureOldPassword,
                    false,
                    5, 2000, "", "", "").CreateChannel();
            }
            catch
            {
                throw new LegacyCommonException(CommonError.CannotConnectServer);
            }

            bool flag;
            try
            {
                string oldPassword = SecureStringToString(userPassword.SecureOldPassword);
                string newPassword = SecureStringToString(userPassword.SecureNewPassword);
                int changePassWordStatus = discoveryServiceManagementChannel.ChangePassword(oldPassword, newPassword);
                // Status 0 is the only value taken as success; every other status becomes
                // ChangePasswordFail.
                if (changePassWordStatus == 0)
                {
                    // Copy gives each RuntimeInfo field its own SecureString, separate from the
                    // dialog's instance and from each other.
                    RuntimeInfo.SecurePassword = userPassword.SecureNewPassword.Copy();
                    RuntimeInfo.WorkingSecurePassword = RuntimeInfo.SecurePassword.Copy();
                    MessageBox.Show(Resources.RMC_Password_Changed_Succeed);
                    flag = true;
                }
                else
                {
                    throw new LegacyCommonException(CommonError.ChangePasswordFail);
                }
            }
            catch (CommonException)
            {
                // Exceptions of type CommonException are rethrown unchanged; any other exception
                // from this block is replaced by ChangePasswordFail.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonError.ChangePasswordFail);
            }
            return flag;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Returns null unless there is exactly one parameter and it is a SettingsContext.
        /// </summary>
        private RMUserPassword ConvertParameter(object[] paras)
        {
            RMUserPassword rMUserPassword = null;
            try
            {
                if (paras.Length == 1 && paras[0] is SettingsContext)
                {
                    rMUserPassword = (paras[0] as SettingsContext).RMUserPassword;
                }
            }
            catch (Exception)
            {
                throw new ArgumentException("Illegal argument type. Expect: UIModels.Connection.");
            }
            return rMUserPassword;
        }

        private bool SecureStringEqual(SecureString secureString1, SecureString secureString2)
        {
            if (secureString1 == null)
            {
                throw new ArgumentNullException("secureString1", "s1");
            }

            if (secureString2 == null)
            {
                throw new ArgumentNullException("secureString2", "s2");
            }

            // Differing lengths settle the result without copying either secret out of its
            // SecureString.
            if (secureString1.Length != secureString2.Length)
            {
                return false;
            }
            IntPtr strptr1 = IntPtr.Zero;
            IntPtr strptr2 = IntPtr.Zero;

            try
            {
                strptr1 = Marshal.SecureStringToBSTR(secureString1);
                strptr2 = Marshal.SecureStringToBSTR(secureString2);

                string str1 = Marshal.PtrToStringBSTR(strptr1);
                string str2 = Marshal.PtrToStringBSTR(strptr2);

                // string.Equals here is ordinal and case-sensitive, so "Abc" and "abc" do not
                // match.
                return str1.Equals(str2);
            }
            finally
            {
                // ZeroFreeBSTR overwrites each buffer before freeing it. The zero checks skip a
                // pointer whose conversion never happened.
                if (strptr1 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(strptr1);
                }

                if (strptr2 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeBSTR(strptr2);
                }
            }
        }
        /// <summary>
        /// Copies the secret into an unmanaged Unicode buffer, reads it into a managed string, then
        /// zeroes and frees the buffer. The returned string itself is an ordinary managed string.
        /// </summary>
        private string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }
        #endregion
    }
}
