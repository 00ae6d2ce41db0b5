/*
 * Sets or clears an archive's protection password hash. The second argument must be the archive
 * Guid; a null first argument clears the hash, and a byte array stores it. A
 * ChangeProtectArchiveIconEvent announces the new state: ProtectionAvailable after clearing,
 * ProtectionUnlocked after setting. Either path then marks the archive as modified.
 */
using System;
using CommonBase;
using Pritatro.CommonCPS.RadioManagement.Events;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using System.Security.Cryptography;
using CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.CPS.Password.ArchivePassword
{
    public class UpdateArchivePasswordCommand : Pritatro.CommonCPS.RadioManagement.Command.CpsCommandBase
    {
        private readonly IEventAggregator _eventAggregator;

        public UpdateArchivePasswordCommand(IEventAggregator eventAggregator = null, Pritatro.CommonCPS.RadioManagement.Command.ICpsInternalInstances cpsInternalInstances = null) : base(cpsInternalInstances)
        {
            // When no aggregator is injected, it is resolved from the service locator during
            // construction, so the locator must be set up before this command is created.
            _eventAggregator = eventAggregator ?? ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // The archive id is validated first, so a bad id throws before any hash is written or
            // event published.
            if (!(paras[1] is Guid))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.Invalidpara);
            }

            var archiveId = (Guid)paras[1];            
            if (paras[0] == null)
            {
                CpsInternalInstances.CpsOperation.SetArchiveProtectionPasswordHash(archiveId, null);
                _eventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(UIModels.ArchiveProtectionState.ProtectionAvailable);
            }
            else
            {
                // Any non-null value that is not a byte array, such as a string password, throws
                // here with nothing stored.
                if (!(paras[0] is byte[]))
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.Invalidpara);
                }
                var passwordHash = (byte[])paras[0];
                CpsInternalInstances.CpsOperation.SetArchiveProtectionPasswordHash(archiveId, passwordHash);
                _eventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Publish(UIModels.ArchiveProtectionState.ProtectionUnlocked);
            }
            //Update modify
            var archiveInfo = CpsInternalInstances.CpsOperation.QueryArchiveInfo(archiveId);
            // The modified flag is set on the archive's UI configuration after both the clear and
            // the set paths.
            CpsInternalInstances.ArchiveHandler.SetModifyFlagForArchive(archiveInfo.UiConfiguration);      
            return true;
        }
    }
}
