using System.Net.Http;
using System.Security;
using IdmClient.IdmService;
using IdmClient.Providers;

namespace CloudCommunication.Interfaces
{
    /// <summary>
    /// Creates IDM clients for one token endpoint and client credential, each with its own scope
    /// and token cache.
    /// </summary>
    public class IdmFactory
    {
        private readonly string _idmUrl;
        private readonly string _clientId;
        private readonly SecureString _clientSecret;

        public IdmFactory(string idmUrl, string clientId, SecureString clientSecret)
        {
            _idmUrl = idmUrl;
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        public virtual IIdmService CreateIdm(string scope, HttpClient httpClient)
        {
            return new IdmClient.IdmService.IdmClient(_idmUrl, _clientId, _clientSecret, scope,
                new AccessTokenCache(new CurrentTimeProvider()), httpClient);
        }
    }
}
