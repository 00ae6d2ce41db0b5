/*
 * A POST to certificate/disableAllSystemCACerts that sets no content or headers of its own.
 */
using System.Net.Http;

namespace Pritatro.Common.Communication
{
    public class HttpDisableAllSysCert : HttpTelteraMessageBase
    {
        public HttpDisableAllSysCert() : base(HttpMethod.Post, "certificate/disableAllSystemCACerts") { }
    }
}
