/*
 * Replaces the plain archive password in an ArchivePasswordContext with its hash bytes. It sets
 * the context status to Invalid when no hash is produced and to Validating otherwise. The hash
 * bytes it stores are the ones VerifyDecryptionIsPossibleCommand later passes to its validator.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    public class PreparePasswordHashCommand : PasswordCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var archivePasswordContext = paras[0] as ArchivePasswordContext;
            if (archivePasswordContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "ArchivePasswordContext");
            }

            // A missing context throws, but an empty or null password only disables the command.
            return !string.IsNullOrEmpty(archivePasswordContext.ArchivePassword);
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            var archivePasswordContext = paras[0] as ArchivePasswordContext;
            if (archivePasswordContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "ArchivePasswordContext");
            }

            archivePasswordContext.ArchivePasswordHashByte = this.PreparePasswordHashBytes(archivePasswordContext.ArchivePassword);
            // The plain text is cleared right after hashing, so from here on the context holds
            // only the hash bytes.
            archivePasswordContext.ArchivePassword = string.Empty;

            // A null result from the hash generator is the only case that ends in Invalid. Any
            // byte array, even an empty one, moves the status to Validating.
            if (archivePasswordContext.ArchivePasswordHashByte == null)
            {
                archivePasswordContext.Status = ArchiveOpenStatus.Invalid;
            }
            else
            {
                archivePasswordContext.Status = ArchiveOpenStatus.Validating;
            }

            return null;
        }   
    }
}
