namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Packet data mode of a data profile; the numbers are the stored ones (045's converter
    /// writes FNE 0, repeated 1, direct 2).
    /// </summary>
    public enum PacketDataMode
    {
        FNE = 0,
        REPEATED = 1,
        DIRECT = 2,
    }
}
