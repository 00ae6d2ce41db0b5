namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The single radio operation a dialog or command runs. Numbered in order of first use.
    /// </summary>
    public enum SROOperationMode
    {
        Upgrade,
        Recover,
        CloneRadio,
        ModifyRadio,
        InstallLicense,
        ReadLicense,
        ReadRadio,
        RecoverRadio,
        UpgradeFirmware,
        SingleRadioSelect,
        Write,
        FirmwareUpgrade,
        Read,
        Clone,
        Register,
        SROReadDevice,
        SROReadDeviceIDs,
        SROWriteDevice,
        SROCloneDevice,
        SROUpgradeDevice,
        SRORecoverDevice,
    }
}
