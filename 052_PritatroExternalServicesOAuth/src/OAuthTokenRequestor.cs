/*
 * Requests an OAuth access token by POSTing the form-encoded parameters to the token endpoint
 * through an IHttpHandler, making up to three attempts. A reply with a success or 401 status is
 * parsed as a flat JSON object into AccessTokenRequestResponse, and its access_token entry becomes
 * the result. Failures set ErrorMessage, and the last response stays readable through
 * ResponseMessage. Status-based failures end with a null return, while a request error or timeout
 * on the final attempt, or any other exception, propagates to the caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Script.Serialization;


namespace Pritatro.ExternalServices.OAuth
{
    public class OAuthTokenRequestor : IOAuthTokenRequestor
    {
        private IOAuthTokenRequestParams tokenRequestParam;
        private IHttpHandler httpHandler;

        private string tokenEndpointUri;
        /// <summary>
        /// This requestor's last parsed reply.
        /// </summary>
        private Dictionary<string, string> accessTokenRequestResponse;

        /// <summary>
        /// Counts total attempts, not extra retries: with 3 the POST is sent at most three times.
        /// </summary>
        private int maxConnRetries = 3;

        private HttpResponseMessage response;
        public Dictionary<string, string> AccessTokenRequestResponse
        {
            get { return this.accessTokenRequestResponse; }
            set { this.accessTokenRequestResponse = value; }
        }

        private string errorMessage;

        public HttpResponseMessage ResponseMessage
        {
            get { return this.response; }
            set { this.response = value; }
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// The params object is read again on every attempt, so it can still be changed after
        /// construction.
        /// </summary>
        public OAuthTokenRequestor(IOAuthTokenRequestParams param, string uri, IHttpHandler handler)
        {
            tokenRequestParam = param;
            tokenEndpointUri = uri;
            this.accessTokenRequestResponse = new Dictionary<string, string>();
            httpHandler = handler;
        }


        /// <summary>
        /// Returns a token only after a 2xx reply that carries access_token; every other path
        /// leaves returnToken null.
        /// </summary>
        public async Task<string> GetOAuthTokenAsync()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string returnToken=null;
            int retries = 0;
            
            while (retries < this.maxConnRetries)
            {
                try
                {
                    //encode the parameters
                    
                    FormUrlEncodedContent content = new FormUrlEncodedContent(tokenRequestParam.GetTokenRequestParams());

                    // POST the data and read the response
                    // The goal is to extract the access token.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Before this call the content is rebuilt from the current parameters and TLS
                    // 1.2 is set process-wide through ServicePointManager, on every attempt; with
                    // HttpClientHandler a timeout surfaces here as TaskCanceledException.
                    this.response = await httpHandler.PostAsync(tokenEndpointUri, content);

                    // A null response or null content counts as a failed attempt and is retried at
                    // once, with no delay.
                    if (this.response != null && this.response.Content != null)
                    {
                        var responseContent = await this.response.Content.ReadAsStringAsync();
                        if (responseContent != null && (this.response.IsSuccessStatusCode || this.response.StatusCode == HttpStatusCode.Unauthorized))
                        {
                            // A success or 401 reply must be a flat JSON object with string values; nested
                            // objects or numbers make Deserialize throw, which the general catch
                            // below rethrows.
                            accessTokenRequestResponse = serializer.Deserialize<Dictionary<string, string>>(responseContent);
                        }

                        // A 2xx reply without an access_token entry still ends the loop and
                        // returns null rather than retrying.
                        if (this.response.IsSuccessStatusCode)
                        {
                            if (accessTokenRequestResponse.ContainsKey("access_token"))
                            {
                                returnToken = accessTokenRequestResponse["access_token"];
                            }
                            else
                            {
                                returnToken = null;
                            }
                            break;
                        }
                        else
                        {
                            // the error will be something like
                            //{"error":"invalid_client","error_description":"The specified client is invalid."}
                            if (this.response.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                // Indexes error_description directly, so a 401 body without that
                                // key throws KeyNotFoundException, which the general catch
                                // rethrows. Example: ReasonPhrase "Unauthorized" and description
                                // "The specified client is invalid" give "Unauthorized : The
                                // specified client is invalid.".
                                errorMessage = (this.response.ReasonPhrase + " : " + accessTokenRequestResponse["error_description"] + ".");
                                returnToken = null;
                                break;
                            }
                            
                            else if (this.response.StatusCode == HttpStatusCode.InternalServerError || this.response.StatusCode == HttpStatusCode.ServiceUnavailable) //Network issue or server not availale
                            {
                                // For 500 and 503 the wait is Retry-After's delta, or 3000 ms when
                                // the header is absent or carries a date instead of a delta.
                                errorMessage = "Unable to connect to server.";
                                returnToken = null;
                                // Get the retry interval.  
                                // The service could provide this value in the Retry-After header.
                                // This sample uses the default value of 3 seconds when the 
                                // Retry-After header is not present.
                                if (this.response.Headers != null && this.response.Headers.RetryAfter != null && this.response.Headers.RetryAfter.Delta.HasValue)
                                {
                                    // Wait the time specified in the Retry-After header.
                                    await Task.Delay(response.Headers.RetryAfter.Delta.Value);
                                }
                                else
                                {
                                    // The value of Retry-After header is not present. 
                                    // Wait for a manageable default time--3 seconds. 
                                    await Task.Delay(3000);
                                }
                                // Increment the retry count.
                                retries++;
                            }
                            else
                            {
                                // Any other non-success status, such as 400 or 404, is retried
                                // immediately, and its body is never parsed.
                                errorMessage = "Unable to connect to server.";
                                returnToken = null;
                                retries++;
                            }
                        }// end-else --(2)-- isSucessfull
                    }
                    else
                    {
                        errorMessage = "Unable to connect to server.";
                        returnToken = null;
                        retries++;
                    }
                }//end try
                catch (HttpRequestException ex)
                {
                    errorMessage = ex.Message;
                    // Retries only before the final attempt: with retries at 0 or 1 the loop
                    // continues, and at 2 (the third attempt) the exception is rethrown instead of
                    // the loop ending with null.
                    if (retries < this.maxConnRetries - 1)
                    {
                        retries++;
                    }
                    else
                    {
                        throw ex;
                    }
                   
                }
                catch (TaskCanceledException ex)
                {
                    // HttpClient timeouts arrive as TaskCanceledException and follow the same
                    // attempt rule as request errors.
                    errorMessage = ex.Message;
                    if (retries < this.maxConnRetries - 1)
                    {
                        retries++;
                    }
                    else
                    {
                        throw ex;
                    }

                }
                catch (Exception)
                {
                    // Also covers JSON parsing and missing-key failures; only ErrorMessage is
                    // replaced before the exception is rethrown unchanged.
                    errorMessage = "There was a problem when trying to connect to the Authentication Service.";
                    throw;
                }
            }//end-while
            // After three status-based failures this returns null, and ErrorMessage describes the
            // last of them.
            return returnToken; 
        }
        
        
    }
}
