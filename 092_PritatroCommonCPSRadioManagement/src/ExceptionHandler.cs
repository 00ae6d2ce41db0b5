/*
 * Routes exceptions to ExceptionService by kind. Receive checks for permission errors first, then
 * for the CommonException codes treated as pre-shared key errors, and passes everything else to
 * ExceptionService.Receive with the caller's notification flags. For pre-shared key errors the
 * message is built without a notification and handed, together with the calling command, to the
 * add-key command, so the caller's command can be run again afterwards.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class ExceptionHandler
    {
        public static string Receive(Exception exception, bool allowShowNotification = false, bool showNotificationInPlace = false, DelegateCommand callingCommand = null)
        {
            // Checked before the key error codes, so an exception meeting both tests is handled as
            // a permission error.
            if (IsInsufficientPermissionsException(exception))
            {
                return ReceiveInsufficientPermissions(exception);
            }

            if (!IsPreSharedKeyException(exception))
            {
                return ExceptionService.Receive(exception, allowShowNotification, showNotificationInPlace, true);
            }
            else
            {
                return ShowPreSharedKeyExceptionMessage(exception, callingCommand);
            }
        }

        public static bool IsInsufficientPermissionsException(Exception exception)
        {
            return ExceptionService.IsInsufficientPermissionsException(exception);
        }

        public static string ReceiveDebug(Exception exception)
        {
            return ExceptionService.ReceiveDebug(exception, true);
        }

        public static string ReceiveInsufficientPermissions(Exception exception)
        {
            return ExceptionService.ReceiveInsufficientPermissions(exception);
        }

        private static string ShowPreSharedKeyExceptionMessage(Exception exception, DelegateCommand callingCommand)
        {
            try
            {
                string message = ExceptionService.Receive(exception, false, false, true);

                // Passing the DelegateCommand to the event as shown below, so that command will execute agian, after the key option is selected.
                ServiceProxy.GetInstance().CommandHandler.PrepareAddKeyCommand.Execute(new object[] { MatrixKeyType.Preset, true, message, callingCommand });
                return message;
            }
            catch (Exception ee)
            {
                // A failure while preparing the add-key command is passed back through Receive
                // with notifications allowed, and an empty string is returned in place of the
                // message.
                Receive(ee, true, false);
            }

            return string.Empty;
        }


        private static bool IsPreSharedKeyException(Exception exception)
        {
            CommonException commonException = exception as CommonException;
            // Only a CommonException with code 952, 955 or 956 qualifies; any other type, or null,
            // gives false.
            return commonException != null && (commonException.ErrorCode == 952 || commonException.ErrorCode == 955 || commonException.ErrorCode == 956);
        }
    }
}
