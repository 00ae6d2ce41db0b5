/*
 * Posts a factory reset request whose JSON body carries a reason code and message, serialized once
 * in the constructor.
 */
using System.Net.Http;
using System.Text;
using Pritatro.Common.CustomException; 

namespace Pritatro.Common.Communication
{
    public class HttpFactoryReset : HttpTelteraMessageBase
    {
        private readonly object _reason;

        public HttpFactoryReset(int code, string msg) 
            : base(HttpMethod.Post, "factoryReset")
        {
            var factoryResetReason = new FactoryReset(new ReasonClass(code, msg));
            _reason = factoryResetReason;
            // Must follow the _reason assignment, because CreateRequestContent reads it; being
            // sealed, that override cannot be replaced by a subclass running before its own fields
            // are set.
            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            // StringContent with only an encoding keeps its default text/plain type, with charset
            // utf-8.
            return new StringContent(JSONHelper.ToString(_reason), Encoding.UTF8);
        }
    }
}
