/*
 * Checks a typed key-view password against the hash stored for an archive and records the outcome.
 * CanExecute requires a CheckKeyViewPasswordContext with a non-empty ArchiveId. ExecuteCmd decodes
 * the stored Base64 hash and hashes the typed password with the inherited
 * PreparePasswordHashBytes. It compares the two byte sequences, saves the validated flag and
 * returns the comparison result.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Command.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.CPS
{
    internal class CheckKeyViewPasswordCommand : PasswordCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            CheckKeyViewPasswordContext keyViewContext = paras[0] as CheckKeyViewPasswordContext;
            if(keyViewContext is null)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalidpara, "keyViewContext");
            }

            if (UuidOP.IsNullOrEmpty(keyViewContext.ArchiveId))
            {
                throw new LegacyCommonException(CommonErrorCode.Invalidpara, "ArchiveId");
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            CheckKeyViewPasswordContext keyViewContext = paras[0] as CheckKeyViewPasswordContext;
            var savedPasswordHash = CpsInternalInstances.CpsOperation.GetKeyViewPasswordHash(keyViewContext.ArchiveId);
   
            // The stored hash is treated as Base64 text; Convert.FromBase64String throws on null
            // or malformed input before any flag is written.
            var savedHashStore = Convert.FromBase64String(savedPasswordHash);
            var typedPasswordHash = PreparePasswordHashBytes(keyViewContext.KeyViewPassword);
            // SequenceEqual needs equal length and equal bytes in order, so hashes of different
            // lengths simply compare false.
            var result = savedHashStore.SequenceEqual(typedPasswordHash);

            // The flag is written whether the check passed or failed, so the stored state always
            // reflects the latest attempt.
            CpsInternalInstances.CpsOperation.SetKeyViewPasswordValidatedFlag(result, keyViewContext.ArchiveId);
            return result;
        }
    }
}
