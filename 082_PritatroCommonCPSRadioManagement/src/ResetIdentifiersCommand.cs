/*
 * Resets a radio's identifiers (radio ID and CAI) on the server after checking that a password was
 * supplied. It then pushes the updated radio to the cached views. The PCR variant relaxes only the
 * enablement rule.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.Generic;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.Common.LegacyCustomException;
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ResetIdentifiersCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var context = paras[0] as ResetIdentifiersContext;
            // Disabled until a password is entered and the context reports no validation errors;
            // paras[0] must be a ResetIdentifiersContext, or the access throws.
            if (string.IsNullOrEmpty(context.Password)) return false;
            if (context.HasError()) return false;
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = paras[0] as ResetIdentifiersContext;
            var validateSet = new ValidateEntitySet();
            validateSet.RelatedObject = context.RadioUuid;
            // The radio's UUID and timestamp go into a ValidateEntitySet marked ForUpdateOrDelete,
            // which is sent with the reset request.
            validateSet.ValidateEntityList.Add(new ValidatedField(context.RadioUuid, ValidateFieldType.ForUpdateOrDelete, context.RadioTimestamp));
            var result = ServerAccessor.GetInstance().ResetIdentifiers(context.RadioUuid, context.RadioID, context.CAI, context.Password, context.LinkTypes, validateSet);
            // The server returns the updated radio, which is converted to a UI model so the open
            // views show the new identifiers.
            ViewCacheNotifier.NotifyViewCacheUpdateItems<RadioBase>(new List<RadioBase> { result.ToUiModel() });
            return null;
        }
    }

    /// <summary>
    /// Needs no password to be enabled, only an error-free context; execution is inherited
    /// unchanged.
    /// </summary>
    internal class PcrResetIdentifiersCommand : ResetIdentifiersCommand
    {
        public override bool CanExecute(params object[] paras)
        {
            var context = paras[0] as ResetIdentifiersContext;
            if (context.HasError()) return false;

            return true;
        }

    }

}
