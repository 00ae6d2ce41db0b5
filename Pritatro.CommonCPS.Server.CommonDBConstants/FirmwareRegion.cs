namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Region a PCR firmware is built for; packages store it as an int (FirmwareRegion).
    /// </summary>
    public enum FirmwareRegion
    {
        NA,
        ROW
    }
}
