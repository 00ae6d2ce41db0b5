/*
 * Holds token request form fields in a dictionary seeded with client_id, client_secret, scope and
 * grant_type, all empty, which callers fill and OAuthTokenRequestor form-encodes.
 */
using System.Collections.Generic;

namespace Pritatro.ExternalServices.OAuth
{
    public class OAuthTokenRequestParams : IOAuthTokenRequestParams
    {
        /// <summary>
        /// Per instance, so each object keeps its own set of fields, starting from the
        /// defaults.
        /// </summary>
        private Dictionary<string, string> tokenRequestParams;

        public OAuthTokenRequestParams()
        {
            tokenRequestParams = new Dictionary<string, string>();
            tokenRequestParams.Add("client_id", "");
            tokenRequestParams.Add("client_secret", "");
            tokenRequestParams.Add("scope", "");
            tokenRequestParams.Add("grant_type", "");
        }

        /// <summary>
        /// A duplicate or null key makes Dictionary.Add throw, which is swallowed, so the existing
        /// value stays.
        /// </summary>
        public void AddNewRequestParam(string key, string value)
        {
            try
            {
                tokenRequestParams.Add(key, value);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only keys already present change; an unknown key is ignored rather than added.
        /// </summary>
        public void UpdateRequestParamValue(string key, string value)
        {
            try
            {
                if (tokenRequestParams.ContainsKey(key))
                {
                    tokenRequestParams[key] = value;
                }
            }
            catch
            { 
                
            }
        }

        /// <summary>
        /// Returns the live dictionary, so later updates through this object show up in it.
        /// </summary>
        public Dictionary<string,string> GetTokenRequestParams()
        {
            return tokenRequestParams;
        }
        
    }
}
