/*
 * Decides whether the key view password of an archive is satisfied. It shows the check dialog only
 * when the archive has a stored hash that is not already marked valid, and returns the context's
 * IsKeyViewPasswordValid flag.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS
{
    internal class PrepareCheckKeyViewPasswordCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            var context = paras[0] as CheckKeyViewPasswordContext;
            Guid archiveId = context.ArchiveId;
            string keyViewPasswordHash = this.CpsInternalInstances.CpsOperation.GetKeyViewPasswordHash(archiveId);
            bool isKeyViewPasswordValid = this.CpsInternalInstances.CpsOperation.IsKeyViewPasswordValid(archiveId);

            // An archive with no stored hash (null or empty) is treated like one already
            // validated: the flag is set to true and no dialog is shown.
            if (string.IsNullOrEmpty(keyViewPasswordHash) || isKeyViewPasswordValid == true)
            {
                context.IsKeyViewPasswordValid = true;
            }
            else
            {
                // On this path the result is whatever value the flag has once the dialog call
                // returns.
                InteractionFactory.GetInstance().ShowCheckKeyViewPasswordDialog(context);
            }
            return context.IsKeyViewPasswordValid;
        }
    }
}
