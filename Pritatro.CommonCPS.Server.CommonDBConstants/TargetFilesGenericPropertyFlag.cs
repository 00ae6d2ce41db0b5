namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Generic property flags of the target files of an update image, passed to the upgrade as
    /// bytes. Only CheckUpdateValidRadioModelGroup is named by a caller; no caller shows its
    /// number, so it is numbered in order.
    /// </summary>
    public enum TargetFilesGenericPropertyFlag : byte
    {
        CheckUpdateValidRadioModelGroup,
    }
}
