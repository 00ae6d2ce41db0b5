/*
 * Tests token fetching at three levels: OAuthTokenRequestor posting form parameters, IdmClient
 * getting and caching a client-credentials token, and a cloud request sender attaching the IDM
 * bearer token. Most tests talk to LocalServer, a real HttpListener on a loopback port. It gives
 * every request the same status and body and records each request's path, body and Authorization
 * header, so the assertions check both the result and what was sent. UnavailableHandler replaces
 * the HTTP layer where a test needs counted 503 answers without a network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using CloudCommunication.Factories;
using CloudCommunication.Interfaces;
using IdmClient.Exceptions;
using IdmClient.IdmService;
using IdmClient.Providers;
using Pritatro.ExternalServices.OAuth;
using Xunit;

namespace Tests
{
    public class TokenRequestTests
    {
        [Fact]
        public async Task OAuthRequestorPostsTheCredentialsAndReturnsTheToken()
        {
            // This JSON is the token reply the requestor reads access_token from.
            using (var server = new LocalServer(200, "{\"access_token\":\"tok-1\",\"token_type\":\"bearer\"}"))
            {
                var param = new OAuthTokenRequestParams();
                param.UpdateRequestParamValue("client_id", "cps");
                param.UpdateRequestParamValue("grant_type", "client_credentials");
                var requestor = new OAuthTokenRequestor(param, server.Url + "token", new Pritatro.ExternalServices.OAuth.HttpClientHandler());

                Assert.Equal("tok-1", await requestor.GetOAuthTokenAsync());
                // The parameters set through UpdateRequestParamValue end up as name=value pairs in
                // the posted body.
                Assert.Contains("client_id=cps", server.Bodies[0]);
                Assert.Contains("grant_type=client_credentials", server.Bodies[0]);
            }
        }

        [Fact]
        public async Task AnotherParamsObjectLeavesTheCredentialsOfTheFirst()
        {
            using (var server = new LocalServer(200, "{\"access_token\":\"tok-1\",\"token_type\":\"bearer\"}"))
            {
                var param = new OAuthTokenRequestParams();
                param.UpdateRequestParamValue("client_id", "cps");
                var requestor = new OAuthTokenRequestor(param, server.Url + "token", new Pritatro.ExternalServices.OAuth.HttpClientHandler());
                // This second params object is made after the requestor. It must not reset or
                // share the values set on the first, which the body assertion below checks.
                var second = new OAuthTokenRequestParams(); // e.g. for another service

                Assert.Equal("tok-1", await requestor.GetOAuthTokenAsync());
                Assert.Contains("client_id=cps", server.Bodies[0]);
            }
        }

        [Fact]
        public async Task OAuthRequestorReportsARefusedClient()
        {
            using (var server = new LocalServer(401, "{\"error\":\"invalid_client\",\"error_description\":\"The specified client is invalid\"}"))
            {
                var requestor = new OAuthTokenRequestor(new OAuthTokenRequestParams(), server.Url + "token", new Pritatro.ExternalServices.OAuth.HttpClientHandler());

                // A 401 gives a null token. The server's error_description, with a full stop
                // appended, ends ErrorMessage.
                Assert.Null(await requestor.GetOAuthTokenAsync());
                Assert.EndsWith(": The specified client is invalid.", requestor.ErrorMessage);
                // A single body means the refused request was not retried.
                Assert.Single(server.Bodies);
            }
        }

        [Fact]
        public async Task OAuthRequestorRetriesAServerErrorWithAPlainTextBody()
        {
            var handler = new UnavailableHandler();
            // No server listens here. The handler answers every post itself, so the URL is never
            // connected to.
            var requestor = new OAuthTokenRequestor(new OAuthTokenRequestParams(), "http://127.0.0.1/token", handler);

            Assert.Null(await requestor.GetOAuthTokenAsync());
            Assert.Equal("Unable to connect to server.", requestor.ErrorMessage);
            // Three posts reach the handler, all answered 503. The zero Retry-After keeps the test
            // from waiting between them.
            Assert.Equal(3, handler.Posts);
        }

        /// <summary>A token service that answers every post 503 with a plain text page and no wait.</summary>
        private sealed class UnavailableHandler : IHttpHandler
        {
            /// <summary>
            /// Counts calls to PostAsync. The other verbs throw, so only posts are expected.
            /// </summary>
            public int Posts;

            public Task<HttpResponseMessage> PostAsync(string url, HttpContent content)
            {
                Posts++;
                var response = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { Content = new StringContent("Service Unavailable") };
                response.Headers.RetryAfter = new System.Net.Http.Headers.RetryConditionHeaderValue(TimeSpan.Zero);
                return Task.FromResult(response);
            }

            public Task<HttpResponseMessage> DeleteAsync(string url) => throw new NotSupportedException();

            public Task<HttpResponseMessage> GetAsync(string url) => throw new NotSupportedException();
        }

        [Fact]
        public async Task IdmClientFetchesAClientCredentialsTokenOnceAndCachesIt()
        {
            // An expires_in of an hour keeps the cached token valid for both calls below.
            using (var server = new LocalServer(200, "{\"access_token\":\"tok-2\",\"token_type\":\"bearer\",\"expires_in\":3600}"))
            {
                var idm = new IdmClient.IdmService.IdmClient(server.Url + "token", "cps", Secret("s3cret"), "radios",
                    new AccessTokenCache(new CurrentTimeProvider()));

                Assert.Equal("tok-2", await idm.GetOAuthBearerToken());
                Assert.Equal("tok-2", await idm.GetOAuthBearerToken());
                // One request serves two calls: the second token comes from the AccessTokenCache.
                Assert.Single(server.Bodies);
                // The body holds only the grant type and the scope; the client id and secret
                // travel in the Authorization header checked next.
                Assert.Equal("grant_type=client_credentials&scope=radios", server.Bodies[0]);
                Assert.Equal("Basic Y3BzOnMzY3JldA", server.Authorizations[0]);
            }
        }

        [Fact]
        public async Task IdmClientWrapsAFailedConnection()
        {
            // FreePort's port was free when probed and nothing listens on it now. The connection
            // therefore fails, and the client must surface that as IdmClientException.
            var idm = new IdmClient.IdmService.IdmClient("http://127.0.0.1:" + LocalServer.FreePort() + "/token", "cps", Secret("s3cret"), "radios",
                new AccessTokenCache(new CurrentTimeProvider()));

            await Assert.ThrowsAsync<IdmClientException>(() => idm.GetOAuthBearerToken());
        }

        [Fact]
        public async Task CloudRequestsCarryTheIdmBearerToken()
        {
            using (var server = new LocalServer(200, "{\"access_token\":\"tok-3\",\"expires_in\":3600}"))
            {
                // The sender gets its token through the IDM factory pointed at the same
                // LocalServer. One server therefore answers both the token request and the API
                // call with the same JSON body.
                var sender = new RequestSenderFactory(new HttpClient())
                    .CreateRequestSender("radios", new IdmFactory(server.Url + "token", "cps", Secret("s3cret")));

                var response = await sender.SendAsync(new HttpRequestMessage(HttpMethod.Get, server.Url + "firmware"));

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The token request is made first, then the GET.
                Assert.Equal(new[] { "/token", "/firmware" }, server.Paths);
                // Index 1 is the GET's header: the access token is sent with the Bearer scheme.
                Assert.Equal("Bearer tok-3", server.Authorizations[1]);
            }
        }

        private static SecureString Secret(string text)
        {
            var secret = new SecureString();
            // The IDM client and factory take the secret as a SecureString, which is filled one
            // character at a time.
            foreach (char c in text)
            {
                secret.AppendChar(c);
            }

            return secret;
        }

        /// <summary>
        /// An HTTP listener on 127.0.0.1 that answers every request with one status and body and
        /// records what it received.
        /// </summary>
        internal sealed class LocalServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public LocalServer(int status, string body)
            {
                // The URL ends in a slash because HttpListener prefixes must. Tests append paths
                // such as token to it.
                Url = "http://127.0.0.1:" + FreePort() + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                // Serving runs in the background, so the constructor returns once the listener has
                // started. Requests made after construction wait in the listener until Serve takes
                // them.
                Task.Run(() => Serve(status, body));
            }

            public string Url { get; }

            public List<string> Paths { get; } = new List<string>();

            public List<string> Bodies { get; } = new List<string>();

            public List<string> Authorizations { get; } = new List<string>();

            public static int FreePort()
            {
                // Binding port 0 lets the operating system choose an unused port. The probe is
                // stopped at once so the caller can bind that port again.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }

            private async Task Serve(int status, string body)
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // Closing the listener in Dispose makes this await throw, which ends the
                        // loop; any exception stops serving.
                        context = await _listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        // Request data are recorded before the response is sent. Once the client's
                        // awaited call returns, the lists therefore already hold that request.
                        Bodies.Add(reader.ReadToEnd());
                    }

                    Paths.Add(context.Request.Url.AbsolutePath);
                    // Null when the request carried no Authorization header.
                    Authorizations.Add(context.Request.Headers["Authorization"]);
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.StatusCode = status;
                    // Every reply is labelled JSON, whatever status it carries.
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // Stops the listener and, through the exception it raises in Serve, the serving
                // loop.
                _listener.Close();
            }
        }
    }
}
