/*
 * Decides what happens after a range fill. It builds a result message from whether changes are
 * pending and whether the fill threw, then either only informs the user or asks whether to keep
 * the changes. Dialogs go through the interaction instance fetched from InteractionFactory on each
 * access.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.UI.CellRangeFill;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class PostFillActionResolver : IPostFillActionResolver
    {
        public PostFillAction Resolve(bool changesPending, Exception fillExcpetion)
        {
            var message = this.BuildResultMessage(changesPending, fillExcpetion);

            // With nothing pending there is nothing to commit or undo, so a failure is only
            // reported and a successful fill shows no dialog.
            if (!changesPending)
            {
                if (fillExcpetion != null)
                {
                    this.InteractionHelper
                        .ShowNotificationDialog(message
                                              , Resources.Attention_ID);
                }

                return PostFillAction.None;
            }

            // Declining the confirmation yields Undo for the pending changes, and accepting yields
            // Commit.
            if (!this.InteractionHelper.ShowConfirmationDialog(message, Resources.Attention_ID))
            {
                return PostFillAction.Undo;
            }

            return PostFillAction.Commit;
        }

        private string BuildResultMessage(bool changesPending, Exception ex)
        {
            string message;

            if (ex == null)
            {
                message = Resources.RMC_FillOperation_Successful;

                if (changesPending)
                {
                    message += " " + Resources.RMC_FillOperation_CommitChanges;
                }
            }
            else if (changesPending)
            {
                // A fill that threw while leaving changes pending is partially successful. The
                // error text, when present, is padded with spaces and passed into the format
                // placeholder; otherwise null is passed.
                var exceptionMessage = ExceptionService.Receive(ex, false, false, true);
                string errorAppend = null;

                if (!string.IsNullOrEmpty(exceptionMessage))
                {
                    errorAppend = " " + Resources.RMC_Title_Error + ": " + exceptionMessage + " ";
                }

                message = string.Format(CultureInfo.InvariantCulture
                , Resources.RMC_FillOperation_Partially_Successful, errorAppend);
            }
            else
            {
                message = Resources.RMC_FillOperation_Aborted;
            }

            return message;
        }

        private IInteraction InteractionHelper
        {
            get { return InteractionFactory.GetInstance(); }
        }
    }
}
