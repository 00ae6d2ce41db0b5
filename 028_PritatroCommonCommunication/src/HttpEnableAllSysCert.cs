/*
 * A POST to certificate/enableAllSystemCACerts that sets no content or headers of its own.
 */
using System.Net.Http;

namespace Pritatro.Common.Communication
{
    public class HttpEnableAllSysCert : HttpTelteraMessageBase
    {
        public HttpEnableAllSysCert() : base(HttpMethod.Post, "certificate/enableAllSystemCACerts") { }
    }
}
