/*
 * Shows the archive password dialog for an ArchivePasswordContext and returns that same context.
 * The caller can then read what the dialog left in it. The dialog comes from the interaction
 * helper held by the command's internal instances.
 */
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CPS;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using System.Media;
using IOPath = System.IO.Path;
using IOFile = System.IO.File;
using IODirectory = System.IO.Directory;
using IOSearchOption = System.IO.SearchOption;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class ShowArchivePasswordViewCommand : CpsCommandBase
    {
        /// <summary>
        /// The instances parameter is optional, and the constructor passes whatever it receives,
        /// null included, straight to the base class.
        /// </summary>
        public ShowArchivePasswordViewCommand(ICpsInternalInstances cpsInternalInstances = null) : base(cpsInternalInstances)
        {

        }
        protected override object ExecuteCmd(params object[] paras)
        {
            var archivePasswordContext = paras[0] as ArchivePasswordContext;
            if (archivePasswordContext == null)
            {
                // This command reports a missing or wrongly typed context as NullReference,
                // whereas the password-hash commands report the same case as NullArgument.
                throw new LegacyCommonException(CommonErrorCode.NullReference, "archivePasswordContext");
            }
            this.CpsInternalInstances.Interaction.ShowArchivePasswordDialog(archivePasswordContext);
            return archivePasswordContext;
        }
    }
}
