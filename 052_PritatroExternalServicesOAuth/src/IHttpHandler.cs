using System.Net.Http;
using System.Threading.Tasks;

namespace Pritatro.ExternalServices.OAuth
{
    /// <summary>
    /// Abstraction over HTTP calls so the token requestor can be given a different implementation,
    /// for example in tests.
    /// </summary>
    public interface IHttpHandler
    {
        /// <summary>
        /// Interface to implement POST
        /// </summary>
        /// <returns>HttpResponse</returns>
        Task<HttpResponseMessage> PostAsync(string url, HttpContent content);
        
        /// <summary>
        /// Interface to implement DELETE
        /// </summary>
        /// <returns>HttpResponse</returns>
        Task<HttpResponseMessage> DeleteAsync(string url);

        /// <summary>
        /// Interface to implement GET
        /// </summary>
        /// <returns>HttpResponseMessage</returns>
        Task<HttpResponseMessage> GetAsync(string url);

    }
}
