namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// What a write to a digital radio goes on with after validating its license and firmware.
    /// </summary>
    public enum WriteDigitalRadioOption
    {
        RegisterLicense,
        UpgradeFirmware,
        ContinueWrite,
        WriteCutOutRadio,
        UpdateRadio,
    }
}
