/*
 * Migrates radio and common resources and reports the result on the DBMigrationContext passed as
 * the first parameter, which is also what the command returns. A default region is fetched from
 * the radio service only when the runtime identifier is FACTAPI; otherwise null is passed.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class MigrateRadioAndCommonResourceCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            DBMigrationContext dbMigrationContext = paras[0] as DBMigrationContext;

            try
            {
                var defaultRegion = RuntimeInfo.PACIdentifier == PACIdentifier.FACTAPI
                ? ServiceContainer.Instance.RadioService.GetDefaultRegion()
                : null as Server.CommonDBConstants.RegionName?;

                ServiceContainer.Instance.DbMigrationService.MigrateRadioAndCommonResource(defaultRegion, dbMigrationContext.NeedMigrateHistoryPBA);
            }
            catch (CommonException ex)
            {
                // A CommonException is not rethrown; its ErrorId becomes a localized message in
                // MigrationError, so callers must check that property rather than expect an
                // exception. Other exceptions propagate.
                dbMigrationContext.MigrationError = ResourcesWrapper.GetResourceValue(ex.ErrorId);
            }

            return dbMigrationContext;
        }
    }
}
