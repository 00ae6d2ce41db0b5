namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Whether importing radios overwrites a radio that already exists: always, only when its
    /// flash code did not change, or never. The import dialog compares the name with its options
    /// (ImportRadiosOverrideOptionToBoolConverter), so each has one name only. No caller shows
    /// their numbers, so they are numbered in order.
    /// </summary>
    public enum OverwriteOption
    {
        Overwrite_Always,
        Overwrite_FlashCode_NOChange,
        Overwrite_Never,
        NeverOverride,
        FlashOverwrite,
    }
}
