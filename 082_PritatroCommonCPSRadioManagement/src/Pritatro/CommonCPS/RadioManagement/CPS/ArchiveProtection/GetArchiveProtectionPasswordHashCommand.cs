/*
 * Returns the stored archive-protection password hash for the archive id passed as the first
 * argument. CanExecute throws when that argument is not a Guid, and otherwise reports false while
 * the user setting ArchiveProtectionFeatureFlagEnabled is off. ExecuteCmd casts the same argument
 * again and asks the CPS operation layer for the hash.
 */
using System;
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
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;

namespace Pritatro.CommonCPS.RadioManagement.CPS.ArchiveProtection
{
    internal class GetArchiveProtectionPasswordHashCommand : Pritatro.CommonCPS.RadioManagement.Command.CpsCommandBase
    {
        public GetArchiveProtectionPasswordHashCommand(ICpsInternalInstances cpsInternalInstances = null) : base(cpsInternalInstances)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            var archiveId = paras[0];
            // The type check runs before the feature-flag check, so a bad argument raises an error
            // even when the feature is switched off.
            if (!(archiveId is Guid))
            {
                throw new LegacyCommonException(CommonErrorCode.Invalidpara, nameof(archiveId));
            }

            if (!Global.UserConfig.Settings.ArchiveProtectionFeatureFlagEnabled)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // This is an unchecked unbox, so a non-Guid argument throws InvalidCastException here.
            var id = (Guid)paras[0];
            return CpsInternalInstances.CpsOperation.GetArchiveProtectionPasswordHash(id);
        }
    }
}
