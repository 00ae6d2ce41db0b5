/*
 * Turns received bytes into a packet by reading the message ID that sits right after the length
 * prefix. IDs 0x02 and 0x04 become Notify, 0x0B becomes KeepAlive, and anything else yields null.
 */
using System;

namespace SSLMangrComp.Packets
{
    public static class PacketFactory
    {
        public static PacketBase GetPacket(byte[] data, UInt16 lengthbytes)
        {
            PacketBase packet = null;
            byte messageID = data[lengthbytes];
         
            switch (messageID)
            {
                case 0x02:
                case 0x04:
                    {
                        // A Notify that fails to parse is reported on the console and returned as
                        // null rather than rethrown.
                        try { packet = new Notify(data, lengthbytes); }
                        catch (Exception e) { System.Console.Write("Invalid Notify packet recived!\n\nDetails: " + e.Message, "Error"); packet = null; }
                        break;
                    }
                case 0x0B:
                    {
                        // The dialog ID is the two bytes after the message ID, in platform byte
                        // order; with lengthbytes 2 it reads data[3] and data[4].
                        packet = new KeepAlive() { MessageID = data[lengthbytes], DialogID = BitConverter.ToUInt16(data, lengthbytes + 1) };
                        return packet;
                    }
                default:
                    {
                        return packet;
                    }

            }

            return packet;
        }
    }
}
