/*
 * A POST to certificate/uninstallAllCACerts that sets no content or headers of its own.
 */
using System.Net.Http;

namespace Pritatro.Common.Communication
{
    public class HttpUninstallAllCert : HttpTelteraMessageBase
    {
        public HttpUninstallAllCert() : base(HttpMethod.Post, "certificate/uninstallAllCACerts") { }
    }
}
