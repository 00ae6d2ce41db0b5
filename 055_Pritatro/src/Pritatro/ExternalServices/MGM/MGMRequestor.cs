/*
 * Sends group and membership requests to an IMW endpoint through an injected IHttpHandler, adding
 * the access token as a query parameter and the key from APIKeyHandler as a header or query
 * parameter. The constructor used decides which operations have their input: the first fills group
 * for CreateApplicationGroupAsync, and the second fills groupMemberId for adding and removing a
 * radio. Each operation runs the same loop of up to maxConnRetries attempts, waiting after 500 and
 * 503 replies. Each operation leaves its outcome in the shared response and errorMessage fields,
 * which later calls overwrite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using Pritatro.ExternalServices.OAuth;

namespace Pritatro.ExternalServices.MGM
{
    public class MGMRequestor : IMGMRequestor
    {
        #region private variables
        /// <summary>
        /// Name of the header or query parameter that carries the decrypted key, not the key
        /// itself.
        /// </summary>
        private string apiKey = "ApiKey";
        /// <summary>
        /// Total attempts per operation, counting the first one; every retry branch compares
        /// against it.
        /// </summary>
        private int maxConnRetries = 3;

        /// <summary>
        /// Set only by the first constructor; CreateApplicationGroupAsync serializes it whole.
        /// </summary>
        private IMGMRequestParams group { get; set; }
        /// <summary>
        /// Set only by the second constructor; AddRadio serializes it and RemoveRadio reads its
        /// MemberId, so with the first constructor it is null.
        /// </summary>
        private IMGMRequestParams groupMemberId { get; set; }

        private IHttpHandler httpHandler;
        private APIKeyHandler apiKeyHandler;

        private string imwEndpointUri;
        private string accessToken;
        /// <summary>
        /// Last response from any attempt of any operation; each attempt replaces it.
        /// </summary>
        private HttpResponseMessage response;

        /// <summary>
        /// Only ever assigned and never cleared, so after a success it can still hold text from an
        /// earlier failed attempt or call.
        /// </summary>
        private string errorMessage;
        /// <summary>
        /// Scratch state for parsing the create-group reply; the first constructor initializes it
        /// and the parser reassigns it.
        /// </summary>
        Dictionary<string, object> groupResponse;
        ArrayList groupMembers;
        Dictionary<string, object> memberIds;
        Dictionary<string, object> errorCodes;
        /// <summary>
        /// Maps a member id to its service error text for radios the server refused during group
        /// creation; stays null until a 201 reply with a group object arrives.
        /// </summary>
        Dictionary<string, string> radiosNotAddedToGroup;
        int numberOfRadiosAddedToGroup;
        #endregion private variables

        // Constructor for create a group request
        public MGMRequestor(
            IMGMRequestParams parameters, string uri, string accessToken, IHttpHandler handler,
            APIKeyHandler keyHandler = null
        )
        {
            group = parameters;
            imwEndpointUri = uri;
            this.accessToken = accessToken;

            groupResponse = new Dictionary<string, object>();
            groupMembers = new ArrayList();
            memberIds = new Dictionary<string, object>();

            httpHandler = handler;

            // Without an injected handler, each instance builds its own APIKeyHandler, which reads
            // the certificate store on every key request.
            apiKeyHandler = keyHandler ?? new APIKeyHandler();
        }

        // Constructor for addToGroup and and removeFromGroup requests
        public MGMRequestor(
            IMGMRequestParams param, string uri, IHttpHandler handler, string accessToken,
            APIKeyHandler keyHandler = null
        )
        {
            // The parse-state fields stay null here, since only CreateApplicationGroupAsync uses
            // them.
            groupMemberId = param;
            imwEndpointUri = uri;
            httpHandler = handler;
            this.accessToken = accessToken;
            apiKeyHandler = keyHandler ?? new APIKeyHandler();
        }

        public string KeyAccessor()
        {
            // Decrypts the key anew on each call; certificate problems arrive as
            // CryptographicException.
            return apiKeyHandler.getAPIKey();
        }

        public HttpResponseMessage ResponseMessage
        {
            get { return response; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public int NumberOfRadiosAddedToGroup
        {
            get { return numberOfRadiosAddedToGroup; }
        }

        public Dictionary<string, string> RadiosNotAddedToGroup
        {
            get { return radiosNotAddedToGroup; }
        }

        public async Task<bool> CreateApplicationGroupAsync()
        {
            bool groupSuccessfullyCreated = false;
            String responseContent = "";
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Counts attempts used: 500 and 503 replies, null responses and the first two
            // transport failures each use one.
            int retries = 0;

            while (retries < maxConnRetries)
            {
                try
                {
                    // Wraps the params in a group field; JavaScriptSerializer writes every public
                    // property of the runtime object, so with MGMRequestParams the unset MemberId
                    // goes out as null.
                    string data = serializer.Serialize(new { group = group });
                    var buf = Encoding.UTF8.GetBytes(data);
                    var byteContent = new ByteArrayContent(buf);
                    byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    // The key is decrypted again on each attempt, so a certificate failure can
                    // occur on any pass; it goes to the CryptographicException handler, which does
                    // not retry.
                    byteContent.Headers.Add(apiKey, apiKeyHandler.getAPIKey());
                    string createGroupURI = imwEndpointUri + "?access_token=" + accessToken;
                    // ServicePointManager.SecurityProtocol is process-wide, so allowing TLS 1.0,
                    // 1.1 and 1.2 here also affects other connections the process opens later.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    response = await httpHandler.PostAsync(createGroupURI, byteContent);
                    if (response != null)
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            // Only 201 Created is parsed; any other 2xx status still reaches the
                            // break below and returns false.
                            if (response.StatusCode == HttpStatusCode.Created)
                            {
                                if (response.Content != null)
                                {
                                    responseContent = await response.Content.ReadAsStringAsync();
                                }
                                // An empty or missing body also falls through to the break, with
                                // the result false.
                                if (!String.IsNullOrEmpty(responseContent))
                                {
                                    groupResponse = serializer.Deserialize<Dictionary<string, object>>(responseContent);
                                    // Without a group key the reply is ignored and the result
                                    // stays false.
                                    if (groupResponse.ContainsKey("group")) // group creation response
                                    {
                                        groupResponse = groupResponse["group"] as Dictionary<string, object>;
                                        radiosNotAddedToGroup = new Dictionary<string, string>();
                                        if (groupResponse.ContainsKey("members")) // group members
                                        {

                                            groupMembers = groupResponse["members"] as ArrayList;
                                            numberOfRadiosAddedToGroup = 0;

                                            // An entry with resourceURL counts as added, and an
                                            // entry with serviceError is recorded as failed with
                                            // its text; an entry with neither is neither counted
                                            // nor recorded.
                                            foreach (object member in groupMembers)
                                            {
                                                memberIds = member as Dictionary<string, object>;
                                                if (memberIds.ContainsKey("resourceURL")) // success add to group
                                                {
                                                    numberOfRadiosAddedToGroup++;
                                                }
                                                else if (memberIds.ContainsKey("serviceError")) // fail to add to group
                                                {
                                                    errorCodes = new Dictionary<string, object>(); ;
                                                    errorCodes = memberIds["serviceError"] as Dictionary<string, object>;
                                                    // Dictionary.Add throws if a memberId repeats among
                                                    // the failures, and that ArgumentException leaves
                                                    // through the general catch below.
                                                    radiosNotAddedToGroup.Add(memberIds["memberId"] as string, errorCodes["text"] as string);
                                                }
                                            }
                                            // Full success: three members with three resourceURL
                                            // entries gives 3 == 3 and true; an empty members
                                            // array gives 0 == 0 and is also true.
                                            if (numberOfRadiosAddedToGroup == groupMembers.Count)
                                            {
                                                groupSuccessfullyCreated = true;
                                            }

                                        }
                                        // Partial success still returns true, with a message:
                                        // three members, two added and one serviceError fail the
                                        // count check above but set the result here. If members is
                                        // absent, nothing is recorded and the result stays false.
                                        if (radiosNotAddedToGroup.Count > 0)
                                        {
                                            groupSuccessfullyCreated = true;
                                            errorMessage = "Group: " + groupResponse["groupId"] + " created in IMW, but not all radios were successfully added to group.";
                                        }

                                    }
                                }
                            }
                            // Any success status ends the loop, whether or not the body was
                            // usable.
                            break;
                        }
                        else
                        {
                            // Only 500 and 503 are retried. A Retry-After delta sets the wait, a
                            // Retry-After that holds only a date means no wait, and an absent
                            // header means 3000 ms. For example, three 503 replies without the
                            // header wait about 9 s in all, and the method then returns false with
                            // the last reason phrase.
                            if (response.StatusCode == HttpStatusCode.InternalServerError || response.StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                groupSuccessfullyCreated = false;
                                errorMessage = response.ReasonPhrase;
                                if (response.Headers != null && response.Headers.RetryAfter != null)
                                {
                                    if (response.Headers.RetryAfter.Delta.HasValue)
                                    {
                                        await Task.Delay(response.Headers.RetryAfter.Delta.Value);
                                    }
                                }
                                else
                                {
                                    await Task.Delay(3000);
                                }
                                ++retries;
                                continue;
                            }

                            // Any other failure status, such as 400 or 401, is final: there is no
                            // retry, the result is false and the reason phrase is kept.
                            errorMessage = response.ReasonPhrase;
                            break;
                        }
                    }
                    else
                    {
                        // A null response uses up an attempt and retries at once, without the
                        // delay used for 500 and 503.
                        groupSuccessfullyCreated = false;
                        errorMessage = "Unable to connect to server.";
                    }
                    ++retries;
                }
                catch (HttpRequestException e)
                {
                    errorMessage = e.Message;
                    // Retries without delay while retries < maxConnRetries - 1: with three
                    // attempts, failures on attempts one and two retry and a failure on attempt
                    // three is rethrown.
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (TaskCanceledException e)
                {
                    errorMessage = e.Message;
                    // Same retry rule as HttpRequestException; cancellations reported this way
                    // also use up attempts.
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (CryptographicException e)
                {
                    // Hit if the Cert or encrypted ApiKey in config are invalid
                    errorMessage = e.Message;
                    throw e;
                }
                catch (Exception)
                {
                    // Any other exception, including errors raised while parsing the reply, sets a
                    // generic errorMessage and is rethrown with its stack intact.
                    errorMessage = "There was a problem when trying to connect to the IMW server.";
                    throw;
                }
            }

            // Reached after a break or when the attempts run out; the result is false unless a
            // success path above set it.
            return groupSuccessfullyCreated;
        }

        public async Task<bool> DeleteApplicationGroupAsync()
        {
            bool bDeleteApplicationGroup = false;
            int retries = 0;
            while (retries < maxConnRetries)
            {
                try
                {
                    // Unlike create and add, the key travels in the query string next to the
                    // access token, and it is decrypted anew on each attempt.
                    string deleteApplicationGroupURI = imwEndpointUri + "?access_token=" + accessToken + "&" + apiKey + "=" + apiKeyHandler.getAPIKey();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    response = await httpHandler.DeleteAsync(deleteApplicationGroupURI);
                    if (response != null)
                    {
                        // 404 counts as success, so deleting a group that no longer exists returns
                        // true.
                        if (response.StatusCode == HttpStatusCode.NoContent || response.StatusCode == HttpStatusCode.NotFound) // 204 or 404
                        {
                            bDeleteApplicationGroup = true;
                            break; // done, no need to retry
                        }
                        else
                        {
                            // Same 500/503 wait-and-retry rule as CreateApplicationGroupAsync; any
                            // other status ends the loop with false.
                            if (response.StatusCode == HttpStatusCode.InternalServerError || response.StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                errorMessage = response.ReasonPhrase;
                                if (response.Headers != null && response.Headers.RetryAfter != null)
                                {
                                    if (response.Headers.RetryAfter.Delta.HasValue)
                                    {
                                        await Task.Delay(response.Headers.RetryAfter.Delta.Value);
                                    }
                                }
                                else
                                {
                                    await Task.Delay(3000);
                                }
                                ++retries;
                                continue;
                            }

                            errorMessage = response.ReasonPhrase;
                            break;
                        }
                    }
                    else
                    {
                        // A null response uses up an attempt, so three in a row end the loop with
                        // false.
                        errorMessage = "Unable to connect to IMW server. No Response received from IMW";
                    }
                    ++retries;
                }
                catch (HttpRequestException e)
                {
                    // Same transport rule as create: two retries without delay, then the exception
                    // is rethrown.
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (TaskCanceledException e)
                {
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (CryptographicException e)
                {
                    // Hit if the Cert or encrypted ApiKey in config are invalid
                    errorMessage = e.Message;
                    throw e;
                }
                catch
                {
                    errorMessage = "There was a problem when trying to connect to the IMW server";
                    throw;
                }
            }

            return bDeleteApplicationGroup;
        }

        public async Task<bool> AddRadioToApplicationGroupAsync()
        {
            bool bAddRadio = false;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The URI is built once; only the body and the key header are rebuilt on each attempt.
            String addRadioURI = imwEndpointUri + "?access_token=" + accessToken;
            int retries = 0;

            while (retries < maxConnRetries)
            {
                try
                {
                    // The member params are serialized and then wrapped by hand in a groupmember
                    // field; with MGMRequestParams the group fields go out as null next to
                    // MemberId.
                    String jsonGroupMemberId = serializer.Serialize(groupMemberId);
                    jsonGroupMemberId = "{\"groupmember\":" + jsonGroupMemberId + "}";
                    var data = new StringContent(jsonGroupMemberId, Encoding.UTF8, "application/json");
                    // A new StringContent on each attempt carries the key header, so a retry never
                    // adds the header twice to the same content.
                    data.Headers.Add(apiKey, apiKeyHandler.getAPIKey());
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    response = await httpHandler.PostAsync(addRadioURI, data);
                    if (response != null)
                    {
                        // Any 2xx status counts as added; the body is not read.
                        if (response.IsSuccessStatusCode) // 200
                        {
                            bAddRadio = true;
                            break;
                        }
                        else
                        {
                            // Same 500/503 retry and 3000 ms fallback delay as the other
                            // operations.
                            if (response.StatusCode == HttpStatusCode.InternalServerError || response.StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                errorMessage = response.ReasonPhrase;
                                if (response.Headers != null && response.Headers.RetryAfter != null)
                                {
                                    if (response.Headers.RetryAfter.Delta.HasValue)
                                    {
                                        await Task.Delay(response.Headers.RetryAfter.Delta.Value);
                                    }
                                }
                                else
                                {
                                    await Task.Delay(3000);
                                }
                                ++retries;
                                continue;
                            }

                            errorMessage = response.ReasonPhrase;
                            break;
                        }
                    }
                    else
                    {
                        // A null response uses up an attempt and retries at once.
                        errorMessage = "Unable to connect to IMW server. No Response received from IMW";
                    }
                    ++retries;
                }
                catch (HttpRequestException e)
                {
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (TaskCanceledException e)
                {
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (CryptographicException e)
                {
                    // Hit if the Cert or encrypted ApiKey in config are invalid
                    errorMessage = e.Message;
                    throw e;
                }
                catch
                {
                    errorMessage = "There was a problem when trying to connect to the IMW server";
                    throw;
                }
            }
            // False when a final failure status ends the loop or all attempts are used up.
            return bAddRadio;
        }

        public async Task<bool> CanConnectToMGMAsync()
        {
            bool bCanConnectToMGM = false;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            int retries = 0;

            while (retries < maxConnRetries)
            {
                // Built outside the try, so a CryptographicException from key decryption here goes
                // straight to the caller without passing any catch below, leaving errorMessage as
                // it was.
                string requestURI = imwEndpointUri + "?access_token=" + accessToken + "&" + apiKey + "=" + apiKeyHandler.getAPIKey();
                try
                {  
                    // SecurityProtocol is not set here; whatever value the process currently holds
                    // applies.
                    response = await httpHandler.GetAsync(requestURI);
                    if (response != null)
                    {
                        // Any non-null response counts as reachable, whatever its status: a 401 or
                        // 503 reply still returns true.
                        bCanConnectToMGM = true; // code 200 expected
                        break;
                    }
                    else
                    {
                        errorMessage = "Unable to connect to IMW server. No Response received from IMW";
                    }
                    ++retries;
                }
                catch (HttpRequestException e)
                {
                    // Same transport rule: two retries without delay, then the exception is
                    // rethrown.
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (TaskCanceledException e)
                {
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (CryptographicException e)
                {
                    // Hit if the Cert or encrypted ApiKey in config are invalid
                    errorMessage = e.Message;
                    throw e;
                }
                catch
                {
                    errorMessage = "There was a problem when trying to connect to the IMW server";
                    throw;
                }
            }
            return bCanConnectToMGM;
        }

        public async Task<bool> RemoveRadioFromApplicationGroupAsync()
        {
            bool bRemoveRadio = false;
            int retries = 0;
            while (retries < maxConnRetries)
            {
                try
                {
                    // Targets the member by appending its id as a path segment. This needs the
                    // second constructor, because groupMemberId is otherwise null and the
                    // resulting NullReferenceException leaves through the general catch.
                    string removeRadioURI = imwEndpointUri + "/" + groupMemberId.MemberId +
                        "?access_token=" + accessToken + "&" + apiKey + "=" + apiKeyHandler.getAPIKey();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    response = await httpHandler.DeleteAsync(removeRadioURI);
                    if (response != null)
                    {
                        // Any 2xx counts as removed; unlike DeleteApplicationGroupAsync, a 404
                        // here is a final failure that keeps its reason phrase.
                        if (response.IsSuccessStatusCode) // 204 expected
                        {
                            bRemoveRadio = true;
                            break;
                        }
                        else
                        {
                            if (response.StatusCode == HttpStatusCode.InternalServerError || response.StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                errorMessage = response.ReasonPhrase;
                                if (response.Headers != null && response.Headers.RetryAfter != null)
                                {
                                    if (response.Headers.RetryAfter.Delta.HasValue)
                                    {
                                        await Task.Delay(response.Headers.RetryAfter.Delta.Value);
                                    }
                                }
                                else
                                {
                                    await Task.Delay(3000);
                                }
                                ++retries;
                                continue;
                            }

                            errorMessage = response.ReasonPhrase;
                            break;
                        }
                    }
                    else
                    {
                        // A null response uses up an attempt and retries at once.
                        errorMessage = "Unable to connect to IMW server. No Response received from IMW";
                    }
                    ++retries;
                }
                catch (HttpRequestException e)
                {
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (TaskCanceledException e)
                {
                    errorMessage = e.Message;
                    if (retries < maxConnRetries - 1)
                    {
                        ++retries;
                        continue;
                    }
                    throw e;
                }
                catch (CryptographicException e)
                {
                    // Hit if the Cert or encrypted ApiKey in config are invalid
                    errorMessage = e.Message;
                    throw e;
                }
                catch
                {
                    errorMessage = "There was a problem when trying to connect to the IMW server";
                    throw;
                }
            }
            // False after a final failure status, or after every attempt ended in a 500 or 503
            // reply or a null response.
            return bRemoveRadio;
        }
    }
}
