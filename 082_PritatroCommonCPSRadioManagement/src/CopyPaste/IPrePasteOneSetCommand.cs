namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    /// <summary>
    /// Adds one set before fields are pasted or imported into it, reporting whether it could.
    /// </summary>
    public interface IPrePasteOneSetCommand
    {
        object TryExecute(params object[] paras);
    }
}
