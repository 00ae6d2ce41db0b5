// Stand-in for the radio management server's sign-in (SAML token channel helper). The remote
// management server and its sign-in service are not part of this build: every member refuses.
using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;

namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// What the server answers on an upgrade path request.
    /// </summary>
    public class UpgradePathInfo
    {
        public string AutoUpdate { get; set; }
    }

    /// <summary>
    /// Builds the signed-in channels to the radio management server. No server sign-in here.
    /// </summary>
    public static class SamlTokenHelper
    {
        internal const string NoServer = "No radio management server sign-in here.";

        public static DuplexChannelFactory<T> CreateClientChannelEx<T>(string clientToken, string authMethod,
            InstanceContext instanceContext, string address, int port, string endpointName, string pac,
            string userName, SecureString password, bool externalCA = false, int startPort = 5,
            int endPort = 2000, string targetIdentity = null, string jwtToken = null, string agencyId = null)
        {
            throw new InvalidOperationException(NoServer);
        }

        public static ChannelFactory<T> CreateClientChannelEx2<T>(string currentUserType, string authType,
            string host, int port, string endpointName, string pac, string userName, SecureString password,
            bool activating, int maxRetryAttempts = 5, int timeout = 2000, string targetIdentity = null,
            string jwtToken = null, string agencyId = null)
        {
            throw new InvalidOperationException(NoServer);
        }

        public static string GetDefaultAuthenticationMethod(string clientToken)
        {
            throw new InvalidOperationException(NoServer);
        }

        public static UpgradePathInfo GetUpgradePathInfo(string clientToken, string authMethod, string address,
            int port, string pac, string userName, SecureString password, bool externalCA, string targetIdentity,
            string jwtToken, string agencyId)
        {
            throw new InvalidOperationException(NoServer);
        }

        public static X509Certificate2 ImportClientCertificate(string certificateName, bool overwrite)
        {
            throw new InvalidOperationException(NoServer);
        }
    }
}
