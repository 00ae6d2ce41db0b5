/*
 * Contract for obtaining an OAuth bearer token asynchronously as a string.
 */
using System.Threading.Tasks;

namespace IdmClient.IdmService
{
    public interface IIdmService
    {
        Task<string> GetOAuthBearerToken();
    }
}
