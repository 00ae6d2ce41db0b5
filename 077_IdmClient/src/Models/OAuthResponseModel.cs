/*
 * Maps the JSON token response onto fields, with an expiry in seconds that the token cache
 * consumes.
 */
using Newtonsoft.Json;

namespace IdmClient.Models
{
    public class OAuthResponseModel
    {
        [JsonProperty("access_token")]
        public string AccessToken;
        
        [JsonProperty("token_type")]
        public string TokenType;
        
        [JsonProperty("expires_in")]
        public int ExpiresIn;
    }

}
