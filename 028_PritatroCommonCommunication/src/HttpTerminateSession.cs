/*
 * Posts a terminateSession request whose JSON body wraps a reason code and message, built in the
 * constructor.
 */
using System.Net.Http;
using System.Text;
using Pritatro.Common.CustomException; 

namespace Pritatro.Common.Communication
{
    public class HttpTerminateSession : HttpTelteraMessageBase
    {
        private readonly TerminateSession _reason;

        public HttpTerminateSession(int code, string msg) 
            : base(HttpMethod.Post, "terminateSession")
        {
            _reason = new TerminateSession(new ReasonClass(code, msg));

            // Runs after _reason is set, because CreateRequestContent serializes it.
            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            return new StringContent(JSONHelper.ToString(_reason), Encoding.UTF8);
        }
    }
}
