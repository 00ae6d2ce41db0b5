/*
 * Validates and runs the copying of one or more configurations from a CopyConfigurationContext.
 * CanExecute enforces the length limits on the new configuration name and the new set name.
 * ExecuteCmd first checks for a name conflict when a single configuration is copied. It then
 * passes the configurations, new name, deep-copy flag and set name to CopyConfigurationBatchOp,
 * which runs through ExecuteBatchOp.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server;
using System;
using System.Linq;
using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class CopyConfigurationCommand : CommandBase
    {

        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || !(paras[0] is CopyConfigurationContext))
            {
                return false;
            }

            CopyConfigurationContext context = paras[0] as CopyConfigurationContext;

            {
                if (string.IsNullOrWhiteSpace(context.NewConfigurationName))
                {
                    return false;
                }


                // The new set name is checked only for a deep copy. It must be non-blank and at
                // most 10 characters after trimming; a 9-character name passes and an 11-character
                // name disables the command.
                if (context.IsDeepCopy)
                {
                    if (string.IsNullOrWhiteSpace(context.NewSetName) || context.NewSetName.Trim().Length > 10)
                    {
                        return false;
                    }
                }

                // The configuration name limit is 120 characters after trimming, so 120 passes and
                // 121 fails.
                if (context.NewConfigurationName.Trim().Length > 120)
                {
                    return false;
                }
                
                // An empty configuration list disables the command.
                if (!context.Configurations.Any())
                {
                    return false;
                }
            }


            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            CopyConfigurationContext context = paras[0] as CopyConfigurationContext;

            var originalConfigurations = context.Configurations.ToList();

            // The name conflict check runs only for a single configuration. It looks up a
            // "Configs" summary by the new name, and a non-null result means the name is taken.
            if (originalConfigurations.Count == 1 && ConfigEditorService.GetSetSummary("Configs", context.NewConfigurationName) != null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.NameConflictError, Resources.RMC_Title_CopyConfiguration);
            }

            // The context's values are passed to the batch operation untrimmed.
            CopyConfigurationBatchOp batchOp = new CopyConfigurationBatchOp(originalConfigurations, context.NewConfigurationName, context.IsDeepCopy, context.NewSetName);
            ExecuteBatchOp(batchOp);

            return null;
        }
    }
}
