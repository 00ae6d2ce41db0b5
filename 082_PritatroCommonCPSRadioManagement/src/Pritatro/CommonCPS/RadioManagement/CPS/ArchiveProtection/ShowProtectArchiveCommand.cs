using System;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.CPS.ArchiveProtection
{
    /// <summary>
    /// Opens the archive protection tool for one archive, with the archive's current protection
    /// hash, while the archive protection feature is on.
    /// </summary>
    internal class ShowProtectArchiveCommand : CpsCommandBase
    {
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Both dependencies are optional; when omitted, the event aggregator comes from the
        /// service locator.
        /// </summary>
        public ShowProtectArchiveCommand(IEventAggregator eventAggregator = null, ICpsInternalInstances cpsInternalInstances = null) : base(cpsInternalInstances)
        {
            _eventAggregator = eventAggregator ?? ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        /// <summary>
        /// paras[0] is the archive id; with no archive there is nothing to protect.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length == 0 || !(paras[0] is Guid))
            {
                return false;
            }

            return UserConfig.Settings.ArchiveProtectionFeatureFlagEnabled;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var archiveId = (Guid)paras[0];
            // A null hash opens the tool in the new password mode.
            var passwordHash = CpsInternalInstances.CpsOperation.GetArchiveProtectionPasswordHash(archiveId);
            _eventAggregator.GetEvent<ShowProtectArchiveDialogRequestedEvent>().Publish(new ProtectArchiveContext(passwordHash, archiveId));
            return true;
        }
    }
}
