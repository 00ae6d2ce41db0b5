namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    /// <summary>
    /// Pastes the sets held on the clipboard into the configuration.
    /// </summary>
    internal interface IPasteSetsCommand
    {
    }
}
