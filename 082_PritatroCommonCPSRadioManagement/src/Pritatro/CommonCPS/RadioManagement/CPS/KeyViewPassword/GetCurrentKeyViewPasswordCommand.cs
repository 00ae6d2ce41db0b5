/*
 * Returns the stored key-view password hash for the archive Guid given as the first argument.
 * CanExecute throws when the argument is not a Guid and has no feature-flag check.
 * CheckKeyViewPasswordCommand decodes the same GetKeyViewPasswordHash result as Base64 text.
 */
using System;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using CommonUtility;
using CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.CPS.KeyViewPassword
{
    internal class GetCurrentKeyViewPasswordCommand : CpsCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var archiveId = paras[0];
            if (!(archiveId is Guid))
            {
                throw new LegacyCommonException(CommonErrorCode.Invalidpara, nameof(archiveId));
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The unbox is unchecked here, so this method relies on the argument having passed
            // CanExecute.
            var id = (Guid)paras[0];
            return CpsInternalInstances.CpsOperation.GetKeyViewPasswordHash(id);
        }
    }
}
