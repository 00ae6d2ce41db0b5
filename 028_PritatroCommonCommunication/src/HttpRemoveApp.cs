/*
 * Posts to deleteAppInventory/{appName}; for example, "demo" gives deleteAppInventory/demo, with
 * no content set here.
 */
using System.Net.Http;

namespace Pritatro.Common.Communication
{
    public class HttpRemoveApp : HttpTelteraMessageBase
    {
        public HttpRemoveApp(string appName) : base(HttpMethod.Post, "deleteAppInventory/" + appName) { }
    }
}
