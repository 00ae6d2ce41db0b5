using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.CommunicationPipe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 029's TELTERA sequence manager reads a device through its HTTP message executor and an
    /// HttpCommPipe from a listener on 127.0.0.1.
    /// </summary>
    public class TelteraSequenceTests
    {
        [Fact]
        public void ReadDeviceInfoAsksTheDeviceInventory()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var root = new Uri($"http://127.0.0.1:{port}/");
            string path = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(root.AbsoluteUri);
                listener.Start();
                Task serve = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    path = context.Request.Url.AbsolutePath;
                    byte[] body = Encoding.UTF8.GetBytes("{\"deviceInventory\":{\"imei\":\"356938035643809\",\"serialNumber\":\"TT1234\"}}");
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                DeviceInfo device;
                using (var pipe = new HttpCommPipe(root))
                using (var executor = new HttpMessageExecutor(pipe))
                {
                    device = new TELTERASequenceManager(executor).ReadDeviceInfo();
                }

                serve.Wait(10000);
                Assert.Equal("/deviceInventory", path);
                Assert.Equal("TT1234", device.SerialNumber);
                Assert.Equal("356938035643809", device.IMEI);
                Assert.Equal(ProductFamily.TELTERA, device.Family);
                Assert.Equal(RadioState.Closed, device.RadioState);
            }
        }
    }
}
