/*
 * Fetches OAuth bearer tokens with the client-credentials grant and reuses a cached token while it
 * is unexpired. A cache miss triggers a form-encoded POST whose Basic authorization header is
 * built from the client id and the SecureString secret. A successful response is cached with its
 * lifetime and returned, so later calls share it until it expires.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using IdmClient.Models;
using IdmClient.Exceptions;
using Newtonsoft.Json;

namespace IdmClient.IdmService
{
    public class IdmClient : IIdmService
    {
        private readonly IAccessTokenCache _tokenCache;
        private readonly HttpClient _httpClient;
        private readonly string _idmUrl;
        private readonly string _clientId;
        private readonly SecureString _clientSecret;
        private readonly string _scope;


        /// <summary>
        /// When no HttpClient is passed, a new one is created for this instance.
        /// </summary>
        public IdmClient(string idmUrl, string clientId, SecureString secret, string scope, IAccessTokenCache tokenCache, HttpClient httpClient = null)
        {
            _idmUrl = idmUrl;
            _clientId = clientId;
            _clientSecret = secret;
            _scope = scope;
            _httpClient = httpClient == null ? new HttpClient() : httpClient;
            
            _tokenCache = tokenCache;
        }

        public async Task<string> GetOAuthBearerToken()
        {
            // See if there is an unexpired AccessToken in the cache and use it if so
            var cachedToken = _tokenCache.GetToken();
            if (cachedToken != null)
            {
                return cachedToken;
            }

            return await RequestNewOAuthBearerToken();
        }

        private async Task<string> RequestNewOAuthBearerToken()
        {
            try
            {
                var content = new FormUrlEncodedContent(new Dictionary<string, string>()
                {
                    {"grant_type", "client_credentials" },
                    {"scope", _scope }
                });

                var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, _idmUrl) { Content = content };
                httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue("Basic", GetAuthorizationString());
            
                var responseMessage = await _httpClient.SendAsync(httpRequestMessage);

                // A non-success status skips caching and falls through to return null rather than
                // throwing.
                if (responseMessage.IsSuccessStatusCode)
                {
                    var result = JsonConvert.DeserializeObject<OAuthResponseModel>(await responseMessage.Content.ReadAsStringAsync());
                    _tokenCache.AddToken(result.AccessToken, result.ExpiresIn);
                    return result.AccessToken;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the header, sending or deserializing surfaces as an
                // IdmClientException with the original as its inner exception.
                throw new IdmClientException("Request for Auth Bearer Token Failed", ex);
            }

            return null;
        }

        private string GetAuthorizationString()
        {
            // The buffer holds the client id, a colon, then one byte per secret character. For
            // example, id "ab" and a 3-character secret give 3 + 3 = 6 bytes.
            var realSize = (_clientId.Length + 1);
            var bytes = new byte[realSize + _clientSecret.Length];
            var clientIdWithColonByteCount = Encoding.UTF8.GetBytes(_clientId + ":", 0, realSize, bytes, 0);
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // The secret is copied to unmanaged ANSI memory only long enough to read its
                // bytes. The finally block zeroes and frees that memory even if reading throws.
                valuePtr = Marshal.SecureStringToGlobalAllocAnsi(_clientSecret);
                for (int i = 0; i < _clientSecret.Length; i++)
                {
                    // Secret bytes start right after the colon, at the offset returned by encoding
                    // the id.
                    bytes[clientIdWithColonByteCount + i] = Marshal.ReadByte(valuePtr, i);
                }
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocAnsi(valuePtr);
            }
            return Base64UrlEncode(bytes);
        }

        private static string Base64UrlEncode(byte[] input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            // Uses the URL-safe alphabet and strips padding. For example, 5 input bytes give 8
            // characters, and dropping the trailing '=' leaves 7.
            return Convert.ToBase64String(input)
                .Replace('+', '-')
                .Replace('/', '_')
                .Replace("=", "");
        }
    }
}
