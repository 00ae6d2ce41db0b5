/*
 * Appends a remaining-attempts warning to a password context's message when attempts run low on a
 * protected radio.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.ResourceRepository;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    internal class RemainingAttempts : IRemainingAttempts
    {
        private const byte RemainingAttemptsToShow = 3;

        /// <summary>
        /// This API uses to get remaining attempts information from secure key and update UI warning message.
        /// </summary>
        public void UpdateWarningMessage(PasswordContext context)
        {
            var passwordStatus = context?.Status;
            if (passwordStatus == null)
            {
                return;
            }

            // Only a Protected policy with three or fewer attempts left shows the warning. For
            // example, 2 attempts appends the text followed by 2, while 4 attempts adds nothing.
            if (passwordStatus.Policy == PasswordPolicy.Protected
                && passwordStatus.RemainingAttempts <= RemainingAttemptsToShow)
            {
                if (string.IsNullOrEmpty(context.ExceptionMessage))
                {
                    // A null message becomes an empty string so that the Contains check and the
                    // append below work.
                    context.ExceptionMessage = string.Empty;
                }

                //make sure it doesn't duplicately append the attempts message.
                if (!context.ExceptionMessage.Contains(Resources.RMC_CPS_Remaining_Password_Attempts))
                {
                    // The Contains check above keeps repeated calls from adding the warning twice.
                    // The count follows the resource text after a leading space, formatted with
                    // the current culture.
                    context.ExceptionMessage
                        += string.Format(
                            CultureInfo.CurrentCulture, " {0}{1}",
                            Resources.RMC_CPS_Remaining_Password_Attempts,
                            passwordStatus.RemainingAttempts);
                }
            }
        }
    }
}
