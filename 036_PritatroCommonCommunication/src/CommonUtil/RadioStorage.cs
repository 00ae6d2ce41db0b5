namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Where a radio keeps its personality: PSDT versions at or above
    /// PbaValidationConstants.MinSupportedVersionFlash2NVM mean NVM, lower ones FLASH. Nothing
    /// shows the numbers, so the members are numbered in order.
    /// </summary>
    public enum RadioStorage
    {
        NVM,
        FLASH,
    }
}
