/*
 * Sets four send attempts and a retry delay of 4 * 1000 for every subclass; the protected
 * constructor lets only subclasses create instances.
 */
using System.Net.Http;

namespace Pritatro.Common.Communication
{
    public class HttpTelteraMessageBase : HttpMessageBase
    {
        public override int SendAttemptCount => 4;    
        public override int RetryDelay => 4 * 1000;

        protected HttpTelteraMessageBase(HttpMethod method, string relativePath)
            : base(method, relativePath)
        {

        }
    }
}
