using System.Net.Http;
using System.Threading.Tasks;

namespace CloudCommunication.Interfaces
{
    /// <summary>
    /// Sends requests to the cloud services.
    /// </summary>
    public interface IRequestSender
    {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
    }
}
