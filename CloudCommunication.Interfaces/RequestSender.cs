using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using IdmClient.IdmService;

namespace CloudCommunication.Interfaces
{
    /// <summary>
    /// Sends through the given HttpClient. With an IDM client each request carries its bearer
    /// token; without one, requests carry no sign-in.
    /// </summary>
    public class RequestSender : IRequestSender
    {
        private readonly HttpClient _httpClient;
        private readonly IIdmService _idmService;

        public RequestSender(HttpClient httpClient, IIdmService idmService = null)
        {
            _httpClient = httpClient;
            _idmService = idmService;
        }

        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            if (_idmService != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await _idmService.GetOAuthBearerToken());
            }

            return await _httpClient.SendAsync(request);
        }
    }
}
