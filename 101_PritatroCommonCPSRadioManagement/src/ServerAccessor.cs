using System;
using System.Security.Cryptography;
using System.Globalization;
using System.IO;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    //static service
    public class ServerAccessor
    {
        /// <summary>
        /// Shared by every caller; created lazily by GetInstance or replaced through
        /// SetInteraction, with no locking around either.
        /// </summary>
        private static IServerAccessor serverAccessor;

        /// <summary>
        /// The action name that commands which modify server data pass to the RadioCentral role
        /// check.
        /// </summary>
        public const string ServerActionModify = "ServerActionModify";

        protected ServerAccessor() { }

        /// <summary>
        /// used for UT
        /// </summary>
        public static void SetInteraction(IServerAccessor value)
        {
            serverAccessor = value;
        }

        /// <summary>
        /// Independent mode always gets a local CpsAccessor; any other mode gets an
        /// RmServerAccessor. Once created, the instance is reused, and only Server mode retries a
        /// lost connection.
        /// </summary>
        public static IServerAccessor GetInstance(bool needConnect = true, bool waitConnect = false)
        {
            if (serverAccessor == null)
            {
                if (RuntimeInfo.OperationMode == OperationMode.Independent)
                {
                    serverAccessor = new CpsAccessor(new EltazoHandlerProvider(RuntimeInfo.CPSLite));
                }
                else
                {
                    serverAccessor = new RmServerAccessor(needConnect);
                }
            }
            else if (!serverAccessor.IsConnected && needConnect && RuntimeInfo.OperationMode == OperationMode.Server)
            {
                // try to reconnect
                if (waitConnect)
                {
                    // waitConnect makes the caller wait on the reconnect, and the same instance is
                    // returned afterwards.
                    serverAccessor.Connect(false);
                }
                else
                {
                    // Reconnect is started without waiting, and the current call still fails with
                    // ConnectionToServerLastDisconnected so the caller can retry later.
                    serverAccessor.Connect(true);
                    throw new LegacyCommonException(CommonErrorCode.ConnectionToServerLastDisconnected, ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.ErrorConnectToServer.ToString()));
                }
            }
            return serverAccessor;
        }
        /// <summary>
        /// Calculate the hash code of <paramref name="data"/> with SHA256 cryptography algorithm 
        /// </summary>
        /// <param name="data">the input data</param>
        /// <returns>the hash code, it is a upper case string.</returns>
        public static string GetSha256HashCode(byte[] data)
        {
            // Returns 64 uppercase hex characters, two per byte of the 32-byte digest; a byte 0x0a
            // becomes "0A".
            using (SHA256 sha256 = new SHA256CryptoServiceProvider())
            {
                byte[] hash = sha256.ComputeHash(data);
                System.Text.StringBuilder hashSB = new System.Text.StringBuilder();
                // Loop through each byte of the hashed data
                // and format each one as a hexadecimal string.
                for (int i = 0; i < hash.Length; i++)
                {
                    hashSB.Append(hash[i].ToString("x2", CultureInfo.InvariantCulture));
                }

                return hashSB.ToString().ToUpperInvariant();
            }
        }

        /// <summary>
        /// Hashes from the stream's current position to its end and leaves the stream open; the
        /// output format matches the byte-array overload.
        /// </summary>
        public static string GetSha256HashCode(Stream stream)
        {
            using(SHA256 sha256 = new SHA256CryptoServiceProvider())
            {
                byte[] hash = sha256.ComputeHash(stream);
                System.Text.StringBuilder hashSB = new System.Text.StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    hashSB.Append(hash[i].ToString("x2", CultureInfo.InvariantCulture));
                }

                return hashSB.ToString().ToUpperInvariant();
            }
        }

    }
}
