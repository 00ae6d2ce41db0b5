/*
 * Contract for a mutable set of form fields sent in an OAuth token request.
 */
using System.Collections.Generic;


namespace Pritatro.ExternalServices.OAuth
{
    public interface IOAuthTokenRequestParams
    {
        
        void AddNewRequestParam(string key, string value);

        void UpdateRequestParamValue(string key, string value);

        Dictionary<string,string> GetTokenRequestParams();
    }
}
