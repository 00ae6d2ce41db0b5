namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    /// <summary>
    /// Checks that a radio's firmware can be upgraded from its working codeplug.
    /// </summary>
    public interface IPcrFirmwareValidator
    {
        void Validate();
    }
}
