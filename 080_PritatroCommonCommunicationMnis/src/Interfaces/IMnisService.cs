using System.Net;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// A connection to the MNIS TCP control interface that sends data to radios and queues what
    /// they send back.
    /// </summary>
    public interface IMnisService
    {
        Task StartAsync(string mnisAddress, int mnisPort);

        bool IsConnected();

        bool TestConnection();

        Task SendDataAsync(byte[] payload, IPEndPoint radioEndpoint);

        void SubscribeForDataRXReceived(IPEndPoint radioEndpoint);

        byte[] Receive(EndPoint radioEndpoint);

        void Stop();
    }
}
