/*   DESCRIPTION

    This Class to parse incoming packet towards PN entities
*/

using System;

namespace SSLMangrComp.Packets
{

    /// <summary>
    /// CLASS PacketFactory
    /// </summary>
    public static class PacketFactory
    {
        /// <summary>
        /// function used to get instance of Packet
        /// This is usefull when data is recived and needs to be tranformed into dgn.csmp class instance
        /// </summary>
        /// <param name="data"></param>
        /// <param name="lengthbytes"></param>
        /// <returns></returns>
        public static PacketBase GetPacket(byte[] data, ushort lengthbytes)
        {
            const string failed = "Error";

            PacketBase retPacket = null;

            // The message ID sits right after the length prefix. The array must already hold at
            // least that index.
            byte MID = data[lengthbytes]; // Grab the MessageID

            switch (MID)
            {
                case 2: // Notify UDP
                case 4: // Notify TCP
                    try
                    {
                        // Parse failures are written to the console and turned into null, so
                        // callers must handle a null packet.
                        return new Notify(data, lengthbytes);
                    }
                    catch (Exception ex)
                    {
                        System.Console.Write("Invalid Notify packet recived!\n\nDetails: " + ex.Message, failed);
                        return null; // Invalid subscription packet, so return nothing
                    }
                case 11: // KeepAlive
                    {
                        // Only the KeepAlive ack ID is recognised. A too-short buffer throws here,
                        // since this parse is not guarded.
                        var notify = new KeepAlive
                        {
                            MessageID = data[lengthbytes], DialogID = BitConverter.ToUInt16(data, lengthbytes + 1)
                        };
                        return notify;
                    }
                default:
                    // Unrecognised message IDs, including the KeepAlive request, yield null.
                    return retPacket;
            }

        }
    }
}
