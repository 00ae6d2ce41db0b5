namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// How a device is attached for a single radio operation. Numbered in order of first use.
    /// </summary>
    public enum SROConnectionMode
    {
        USB,
        Satellite,
        BluetoothLE,
        USBSatellite,
        Bootloader,
        Normal,
        Bluetooth,
        KPGCapableRadio,
    }
}
