namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Removes sets with no dialog, reporting whether it could.
    /// </summary>
    internal interface IRemoveSetCommandNoNotification
    {
        object TryExecute(params object[] paras);
    }
}
