using System.Net.Http;
using CloudCommunication.Interfaces;

namespace CloudCommunication.Factories
{
    /// <summary>
    /// Every sender made here shares the one HttpClient given to the constructor, so its settings
    /// and lifetime apply to all senders alike.
    /// </summary>
    public class RequestSenderFactory
    {
        private readonly HttpClient _httpClient;

        public RequestSenderFactory(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Create new instance of request sender
        /// </summary>
        /// <param name="scope">Scope request sender will authenticate with cloud for requests</param>
        /// <param name="idmFactory">Legacy Factory for creating IDM client</param>
        public virtual IRequestSender CreateRequestSender(string scope, IdmFactory idmFactory)
        {
            // The same HttpClient is passed to the IDM client, so sign-in calls and service
            // requests go through one client.
            return new RequestSender(_httpClient, idmFactory.CreateIdm(scope, _httpClient));
        }

        public virtual IRequestSender CreateRequestSender()
        {
            // This sender is built without an IDM client, so its requests carry no sign-in.
            return new RequestSender(_httpClient);
        }
    }
}
