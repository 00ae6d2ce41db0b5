/*
 * Callback signatures for received packets and for error reports.
 */
using SSLMangrComp.Packets;

namespace SSLMangrComp.ConnectionLayer
{
    public delegate void PacketRecivedHandle(PacketBase packet);

    public delegate void ErrorReceivedHandle(ErrorReport error);
}
