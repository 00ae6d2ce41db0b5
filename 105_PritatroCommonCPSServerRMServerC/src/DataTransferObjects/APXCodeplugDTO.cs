/*
 * Adds a PSK byte array and a short PSK_ID to the inherited codeplug identity.
 */
namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class APXCodeplugDTO : CodeplugDTO
    {
        public byte[] PSK { get; set; }

        public short PSK_ID { get; set; }
    }
}
