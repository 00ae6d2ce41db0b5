/*
 * Sends an HTTP message through an HttpCommPipe, retries failed sends and hands the response back
 * to the message. SendAndReceiveMessage logs the request, applies the default read timeout through
 * preSendMessage, then calls Execute. Execute sends under the inherited send buffer's lock and
 * passes the response to HandleResponse. SendRequest makes up to SendAttemptCount attempts,
 * waiting RetryDelay and cloning the request between them.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using System;
using System.Net.Http;
using System.Threading;

namespace Pritatro.Common.Communication
{
    public class HttpMessageExecutor : MessageExecutorBase, IDisposable
    {
        private const int DefaultCommTimeout = 900000; //15 minutes    
        private bool m_IsDisposed;

        public HttpMessageExecutor(ICommunicationPipe commPipe)
        {
            this.CommPipe = commPipe;
        }

        ~HttpMessageExecutor()
        {
            Dispose(false);
        }

        public override void SendAndReceiveMessage(IMessage msg)
        {
            HttpMessageBase httpMsg = msg as HttpMessageBase;
            string requestUri = httpMsg.RequestMessage.RequestUri.ToString();
            TraceLogger.Instance.WriteVerbose($"{requestUri} request start, host: {((HttpCommPipe)CommPipe).RootUrl.AbsoluteUri}");
            preSendMessage(msg);
            Execute(0, msg);
            TraceLogger.Instance.WriteVerbose($"{requestUri} request finished with status code: {httpMsg.ResponseMessage.StatusCode}, host: {((HttpCommPipe)CommPipe).RootUrl.AbsoluteUri}");
        }

        protected override void validateSendBuffer(byte[] sendBuffer, int length)
        {
            // Only a negative length is rejected; the buffer contents are not inspected.
            if (length < 0)
                throw new CommonException(CommonErrorCode.ErrSendBufferNullOrTooLarge);
        }

        protected override void Execute(int sendLength, IMessage msg)
        {
            HttpCommPipe cp = CommPipe as HttpCommPipe;
            HttpMessageBase httpMsg = msg as HttpMessageBase;

            if (httpMsg == null)
                throw new CommonException(CommonErrorCode.ErrIncorrectCommParam);

            // The lock covers the send, every retry and the response handling, so concurrent
            // callers on one executor run one at a time.
            lock (this.sendBuffer.SyncRoot)
            {
                HttpResponseMessage response = SendRequest(httpMsg, cp);
                httpMsg.HandleResponse(response);
            }
        }

        /// <summary>
        /// Example with SendAttemptCount 3: the first two failures leave retry at 2 and then 1, and
        /// each is followed by a sleep, a cloned request and a log of attempt no. 1 or 2. The third
        /// failure drops retry to 0 and is rethrown. A CommonException is rethrown at once, without
        /// retrying.
        /// </summary>
        private static HttpResponseMessage SendRequest(HttpMessageBase httpMsg, HttpCommPipe httpCommPipe)
        {
            HttpRequestMessage httpReq = httpMsg.RequestMessage;
            HttpResponseMessage httpResp = null;
            // SendAttemptCount >= 1
            int retry = httpMsg.SendAttemptCount;

            do
            {
                try
                {
                    httpResp = httpCommPipe.RequestData(httpReq, httpMsg.ReadTimeout);
                }
                catch (Exception e)
                {
                    retry--;
                    if (retry > 0 && !(e is CommonException))
                    {
                        Thread.Sleep(httpMsg.RetryDelay);
                        httpReq = httpMsg.CloneRequest();
                        TraceLogger.Instance.WriteVerbose(
                             $"Http retry attempt no. {httpMsg.SendAttemptCount - retry} due to: {e.Message}, {e.InnerException?.Message}");
                    }
                    else
                        throw;
                    continue;
                }

                // Reached only when RequestData returns without throwing, so the loop ends with
                // that response.
                break;
            } while (retry > 0);

            return httpResp;
        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only marks the instance disposed and releases nothing; any later call returns at once.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (m_IsDisposed)
                return;
            m_IsDisposed = true;
        }

        #endregion

        protected override void preSendMessage(IMessage msg)
        {
            if (msg == null)
                throw new ArgumentNullException("preSendhttpMessage");

            // A zero read timeout counts as unset and is replaced by the default; any other value
            // is kept.
            if (msg.ReadTimeout == 0)
            {
                msg.ReadTimeout = DefaultCommTimeout;
            }
        }
    }
}
