/*
 * Fetches the database size summary through a server accessor and hands it back unchanged as the
 * command result; CanExecute enables the command only while RuntimeInfo reports a connection.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class GetDatabaseSizeSummaryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RuntimeInfo.IsConnected)
            {
                return true;
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IServerAccessor serverAccessor = ServerAccessor.GetInstance(true, false);
            return serverAccessor.GetDatabaseSizeSummary();
        }
    }
}
