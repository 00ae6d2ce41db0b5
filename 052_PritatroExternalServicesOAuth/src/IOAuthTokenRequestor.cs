/*
 * Contract for obtaining an OAuth access token asynchronously as a string.
 */
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Threading.Tasks;


namespace Pritatro.ExternalServices.OAuth
{
    public interface IOAuthTokenRequestor
    {
        Task<string> GetOAuthTokenAsync();
    }
}
