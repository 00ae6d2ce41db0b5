/*
 * Implements IHttpHandler by sending POST, DELETE and GET requests, each through a newly created
 * HttpClient whose timeout is read from TimeoutValue when the call starts. The created client and
 * the last response are kept in fields shared by all calls on one instance. OAuthTokenRequestor
 * reaches the token endpoint through PostAsync.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Script.Serialization;


namespace Pritatro.ExternalServices.OAuth
{
    public class HttpClientHandler : IHttpHandler
    {
        TimeSpan timeoutValue = new TimeSpan(0, 0, 5);//Five seconds timeout if server is unreachable

        private HttpClient client;
        private HttpResponseMessage response;

        /// <summary>
        /// A change affects only requests started afterwards; a request that runs longer fails with
        /// TaskCanceledException, which OAuthTokenRequestor treats as retryable.
        /// </summary>
        public TimeSpan TimeoutValue
        {
            get { return this.timeoutValue; }
            set { this.timeoutValue = value; }
        }

        public async Task<HttpResponseMessage> PostAsync(string url, HttpContent content)
        {
            try
            {
                // The client is disposed when the using block ends, after the awaited response has
                // been obtained.
                using (this.client = new HttpClient())
                {
                    client.Timeout = TimeoutValue;
                    this.response = await client.PostAsync(new Uri(url), content);
                    return response;
                }
            }
            catch (HttpRequestException ex)
            {
                throw ex;
            }
            catch (TaskCanceledException ex)
            {
                throw ex;
            }
            catch(Exception ex){
                throw ex;
            }
        }

        public async Task<HttpResponseMessage> DeleteAsync(string url)
        {

            this.client = new HttpClient() { Timeout = TimeoutValue };
            this.response = await client.DeleteAsync(new Uri(url));
            return response;
        }

        public async Task<HttpResponseMessage> GetAsync(string url)
        {
            this.client = new HttpClient() { Timeout = TimeoutValue };
            this.response = await client.GetAsync(new Uri(url));
            return response;
        }
    }
}
