using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// The HTTP client DmServiceAccessor reads the device management services through: each call
    /// sends one request to the URI and returns the response body as the given type.
    /// </summary>
    public interface IHttpHandler
    {
        Task<T> GetResourceAsync<T>(string requestUri);

        Task<List<T>> GetResourceListAsync<T>(string requestUri);

        Task<MultidocResource<T>> GetMultidocResourceAsync<T>(string requestUri);

        Task<string> PostResourceAsync(string requestUri, HttpContent content);
    }

    /// <summary>
    /// A multi-document response: each of its docs carries one resource as Data.
    /// </summary>
    public class MultidocResource<T>
    {
        public List<MultidocResourceDoc<T>> Docs { get; set; }
    }

    public class MultidocResourceDoc<T>
    {
        public T Data { get; set; }
    }
}
