namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// What the archive protection dialog does with the archive password.
    /// </summary>
    public enum ProtectArchiveMode
    {
        NewPassword,
        ChangeArchivePassword,
        RemoveArchivePassword,
    }
}
