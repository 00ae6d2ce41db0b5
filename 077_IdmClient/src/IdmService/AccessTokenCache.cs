/*
 * Holds one bearer token and an expiry time taken from the injected time provider, and returns the
 * token only until that moment passes.
 */
using System;
using IdmClient.Models;
using IdmClient.Providers;

namespace IdmClient.IdmService
{
    public class AccessTokenCache : IAccessTokenCache
    {
        private string CachedBearerToken;
        private DateTime TokenExpiresOn;
        private ITimeProvider TimeProvider;

        public AccessTokenCache(ITimeProvider timeprovider)
        {
            TimeProvider = timeprovider;
        }

        public string GetToken()
        {
            var now = TimeProvider.Now();
            // The comparison is strict. Before any AddToken the expiry is DateTime.MinValue, so
            // null is returned.
            if (now < TokenExpiresOn)
            {
                return CachedBearerToken;
            }

            return null;
        }

        public void AddToken(string accessToken, int expiresInSeconds)
        {
            CachedBearerToken = accessToken;
            // Replaces any earlier token. For example, 3600 added at 10:00 stays valid until just
            // before 11:00.
            TokenExpiresOn = TimeProvider.Now().AddSeconds(expiresInSeconds);
        }
    }
}
