/*
 * Checks whether an archive can be decrypted with the password hash held in an
 * ArchivePasswordContext. It writes the outcome into the context as Success with an empty message,
 * or Invalid with the invalid-password message. The validator is either injected through the
 * constructor or created on first use.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    public class VerifyDecryptionIsPossibleCommand : CpsCommandBase
    {
        private IDecryptionValidation _proxy;
        /// <summary>
        /// The validator may be null here. The base receives null for its instances.
        /// </summary>
        public VerifyDecryptionIsPossibleCommand(IDecryptionValidation xctbDecryptionStrategy)
            : base(null)
        {
            _proxy = xctbDecryptionStrategy;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var archivePasswordContext = paras[0] as ArchivePasswordContext;
            if (archivePasswordContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NullArgument, "ArchivePasswordContext");
            }

            // The default proxy is created on the first call and kept in the field for every later
            // call.
            if (_proxy == null)
            {
                _proxy = new DecryptionValidationHandlerProxy();
            }

            // Validation uses the hash bytes that PreparePasswordHashCommand stored and the
            // context's StoreId. Only the boolean result decides the status.
            if (_proxy.ValidateDecryption(archivePasswordContext.ArchivePasswordHashByte, archivePasswordContext.StoreId))
            {
                archivePasswordContext.Status = ArchiveOpenStatus.Success;
                archivePasswordContext.ExceptionMessage = string.Empty;
            }
            else
            {
                archivePasswordContext.ExceptionMessage = Resources.InvalidArchivePassword;
                archivePasswordContext.Status = ArchiveOpenStatus.Invalid;
            }

            return null;
        }   
    }
}
