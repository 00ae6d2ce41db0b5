namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// How the Bluetooth DUN peer IP is assigned; the numbers are the stored ones (045's
    /// converter writes dynamic 0, static 1).
    /// </summary>
    public enum BluetoothDunPeerIpAssignmentType
    {
        DYNAMIC = 0,
        STATIC = 1,
    }
}
