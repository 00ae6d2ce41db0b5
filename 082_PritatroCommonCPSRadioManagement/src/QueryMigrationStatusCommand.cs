namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Class --> QueryMigrationStatusCommand
    /// </summary>
    internal class QueryMigrationStatusCommand : CommandBase
    {
        /// <summary>
        /// Determines whether this instance can execute.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // Always enabled, so the status query can run at any time regardless of parameters or
            // selection.
            return true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>The database migration record.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Returns the service result as is; callers must handle whatever the record holds,
            // including null.
            return ServiceContainer.Instance.DbMigrationService.GetDBMigrationRecord();
        }
    }
}
