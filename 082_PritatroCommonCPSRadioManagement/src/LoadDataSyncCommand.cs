/*
 * Command that calls LoadDataSync on the container's local service and returns true once that call
 * returns.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class LoadDataSyncCommand : CommandBase
    {
        #region Protected Methods

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.LoadDataSync();

            return true;
        }

        #endregion Protected Methods
    }
}
