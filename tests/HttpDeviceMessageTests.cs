/*
 * Runs device HTTP request classes end to end against a local HttpListener that serves a single
 * request. Each test builds a OneShotDevice with the status, JSON body and optional headers to
 * answer with, and sends a message through an HttpCommPipe. It then checks what the listener
 * recorded about the request and what the message's HandleResponse made of the reply:
 * ResponseData, ResultCode, RetryAfter or an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using CommonCommunicationError;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.PCR.Requests;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 028's device HTTP messages sent through an HttpCommPipe to a listener on 127.0.0.1 that
    /// answers one request.
    /// </summary>
    public class HttpDeviceMessageTests
    {
        /// <summary>
        /// Answers exactly one request on a background task and records its method, path, Accept
        /// header and body in public fields; the fields are only read after Send has waited for
        /// that task.
        /// </summary>
        internal sealed class OneShotDevice : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Task _serve;
            public string Method, Path, Accept, Body;

            public OneShotDevice(int status, string reply, Action<HttpListenerResponse> headers = null)
            {
                // The port comes from TokenRequestTests.LocalServer.FreePort, and listening starts
                // here so the server is ready before any Send.
                Root = new Uri($"http://127.0.0.1:{TokenRequestTests.LocalServer.FreePort()}/");
                _listener.Prefixes.Add(Root.AbsoluteUri);
                _listener.Start();
                _serve = Task.Run(() =>
                {
                    // GetContext blocks until the one request arrives; the task ends after
                    // replying, so a second request would get no answer.
                    var context = _listener.GetContext();
                    Method = context.Request.HttpMethod;
                    Path = context.Request.Url.AbsolutePath;
                    Accept = context.Request.Headers["Accept"];
                    using (var reader = new StreamReader(context.Request.InputStream))
                        Body = reader.ReadToEnd();
                    // Status and extra headers are set before anything is written to the output
                    // stream, because headers go out with the first write.
                    context.Response.StatusCode = status;
                    headers?.Invoke(context.Response);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
            }

            public Uri Root { get; }

            public void Send(HttpMessageBase message)
            {
                using (var pipe = new HttpCommPipe(Root))
                {
                    message.HandleResponse(pipe.RequestData(message.RequestMessage, 10000));
                }
                // This wait makes the fields written by the server task visible before the test
                // reads them; it is skipped when HandleResponse throws, as in the 406 test.
                _serve.Wait(10000);
            }

            /// <summary>
            /// Stops the listener and releases its port.
            /// </summary>
            public void Dispose() => _listener.Close();
        }

        [Fact]
        public void ReadDeviceInventoryGetsAndParsesTheInventory()
        {
            using (var device = new OneShotDevice(200, "{\"deviceInventory\":{\"serialNumber\":\"SN123\",\"imei\":\"3519\",\"staged\":\"Yes\"}}"))
            {
                var message = new HttpReadDeviceInventory();
                device.Send(message);

                Assert.Equal("GET", device.Method);
                Assert.Equal("/deviceInventory", device.Path);
                Assert.Equal("application/json", device.Accept);
                Assert.Equal(HttpStatusCode.OK, message.ResultCode);
                Assert.Equal("SN123", message.ResponseData.deviceInventory.serialNumber);
                Assert.Equal("3519", message.ResponseData.deviceInventory.imei);
            }
        }

        [Fact]
        public void PostJobDescriptorSendsTheJobAndReadsItsFiles()
        {
            using (var device = new OneShotDevice(200, "{\"Files\":[{\"FileName\":\"cp.bin\",\"Url\":\"files/cp.bin\"}]}"))
            {
                var message = new PostJobDescriptorRequest("{\"job\":1}");
                device.Send(message);

                Assert.Equal("POST", device.Method);
                Assert.Equal("/job", device.Path);
                Assert.Equal("{\"job\":1}", device.Body);
                Assert.Equal("cp.bin", message.ResponseData.Files[0].FileName);
                Assert.Equal("files/cp.bin", message.ResponseData.Files[0].Url);
            }
        }

        [Fact]
        public void NotAcceptableJobGivesTheErrorOfItsReason()
        {
            using (var device = new OneShotDevice(406, "{\"Reason\":\"RadioIsInhibited\",\"StatusInfo\":\"inhibited\"}"))
            {
                var message = new PostJobDescriptorRequest("{}");
                var error = Assert.Throws<CommonCommunicationException>(() => device.Send(message));

                Assert.Equal((int)CommonCommunicationErrorCode.HTTP_SERVICE_RADIO_IS_INHIBITED, error.ErrorCode);
                // The 406 reply is mapped from its Reason to an error code and throws before
                // ResponseData is set, so ResponseData stays null.
                Assert.Null(message.ResponseData);
            }
        }

        [Fact]
        public void UnavailableFileGivesTheRetryDelayTheDeviceAsksFor()
        {
            // A 503 with Retry-After set to 30 does not throw; the message turns the header into a
            // RetryAfter of 30 seconds.
            using (var device = new OneShotDevice(503, "", r => r.AddHeader("Retry-After", "30")))
            {
                var message = new GetFileRequest("files/cp.bin");
                device.Send(message);

                Assert.Equal(TimeSpan.FromSeconds(30), message.RetryAfter);
            }
        }
    }
}
