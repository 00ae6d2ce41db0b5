/*
 * Opens the dialog for selecting a pre-shared key, passing along an optional context taken from
 * the first argument. CanExecute always reports true.
 */
using System.Linq;
using System.Security.Cryptography;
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

namespace Pritatro.CommonCPS.RadioManagement.CPS
{
    internal class ShowSelectCpsPreSharedKeyCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            // An empty argument list or a first argument of another type yields null here, which
            // is handed on to the dialog without an exception.
            var selectPreSharedKeyContext = paras.FirstOrDefault() as CpsSelectPreSharedKeyContext;
            CpsInternalInstances.Interaction.ShowCpsSelectPreSharedKeyDialog(selectPreSharedKeyContext);
            return true;
        }

        public override bool CanExecute(params object[] paras)
        {
            return true;
        }
    }
}
