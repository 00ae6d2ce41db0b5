/*
 * Turns caught exceptions into user-facing text, log entries and optional dialogs. Receive runs a
 * fixed chain. Memory failures are rewrapped, and the mode-specific subclass chosen by Instance
 * supplies the code and message. GetErrorMessage then adds a bracketed #code prefix, and
 * ShowAndLogException logs the result and may show it as a MessageBox or publish it as a Prism
 * event. ReceiveDebug only logs at debug level. ReceiveInsufficientPermissions publishes a fixed
 * notification on the UI dispatcher. Subclasses change behaviour only by overriding
 * GenericErrorCode and GetErrorCodeAndMessage.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using CommonServiceLocator;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Common.CommonUtility;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ExceptionService
    {
        /// <summary>
        /// Sentinel meaning no code was found; GetErrorMessage leaves out the #code prefix when it
        /// sees this value.
        /// </summary>
        protected const int InvalidErrorCode = -244210;
        /// <summary>
        /// True only while a dialog is being shown; a Receive that arrives meanwhile still logs but
        /// opens no second dialog.
        /// </summary>
        private static bool _isShowingException;

        private static readonly ILog _logger = LogManager.GetLogger(LoggerName.RMCLoggerName);

        private static IEventAggregator _eventAggregator;

        /// <summary>
        /// Evaluated on every access, so the subclass follows the current
        /// RuntimeInfo.OperationMode; any mode other than RM or CPS falls back to the RM service.
        /// </summary>
        private static ExceptionService Instance
        {
            get
            {
                switch (RuntimeInfo.OperationMode)
                {
                    case OperationMode.RM:
                        return RmExceptionService.Instance;
                    case OperationMode.CPS:
                        return CpsExceptionService.Instance;
                    default:
                        return RmExceptionService.Instance;
                }
            }
        }

        /// <summary>
        /// Resource key for the last-resort message; the base code reads it through Instance, so
        /// the override of the current mode applies.
        /// </summary>
        protected virtual string GenericErrorCode => CommonErrorCode.RCM_GENERIC_ERROR_FOR_EDITOR.ToString();

        /// <summary>
        /// Resolved from the service locator on first use and cached in the static field
        /// afterwards.
        /// </summary>
        private static IEventAggregator EventAggregator
        {
            get
            {
                if (_eventAggregator == null)
                {
                    _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                }
                return _eventAggregator;
            }
        }

        /// <summary>
        /// Dialogs are off by default; the composed message is returned whether or not it is shown.
        /// </summary>
        public static string Receive(Exception exception, bool allowShowNotification = false, bool showNotificationInPlace = false,
            bool showErrorCode = true)
        {
            // The rewrap happens first so that the message and caption reflect the memory error
            // code rather than the original exception.
            exception = HandleMemoryException(exception);
            string errorMessage = GetFinalErrorMessage(exception, showErrorCode);
            ShowAndLogException(exception, errorMessage, allowShowNotification, showNotificationInPlace);
            return errorMessage;
        }

        public static string ReceiveDebug(Exception exception, bool showErrorCode = true)
        {
            string caption = GenerateCaption(exception);
            string errorMessage = GetFinalErrorMessage(exception, showErrorCode);
            _logger.Debug(exception, caption, errorMessage);
            return errorMessage;
        }

        public static bool IsInsufficientPermissionsException(Exception exception)
        {
            // Only a LegacyCommonException with error code 7700 qualifies; any other type,
            // including null, gives false.
            return exception is LegacyCommonException legacyCommonException && legacyCommonException.ErrorCode == 7700;
        }

        /// <summary>
        /// Receives exception related to insufficient permissions to start modification of radio.
        /// </summary>
        /// <param name="exception">Unauthorized access exception.</param>
        /// <returns>The error message to present to the user.</returns>
        public static string ReceiveInsufficientPermissions(Exception exception)
        {
            _logger.Debug(exception, exception.Message, null);
            // BeginInvoke queues the dialog on the UI thread without waiting, so the fixed message
            // below returns immediately from any thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                EventAggregator.GetEvent<ShowNotificationDialogRequestedEvent>().Publish(GetInsufficientPermissionNotification());
            }));

            return Resources.SERVER_ACCESS_CONTROL_INSUFFICIENT_PERMISSIONS;
        }

        /// <summary>
        /// Searches the inner-exception chain for the first CommonException. Without one, the code
        /// stays InvalidErrorCode and the message falls back to the generic resource.
        /// </summary>
        protected virtual void GetErrorCodeAndMessage(Exception exception, out int errorCode, out string errorMessage)
        {
            errorCode = InvalidErrorCode;
            errorMessage = string.Empty;

            CommonException commonException = FindCommonException(exception);
            if (commonException != null)
            {
                errorCode = commonException.ErrorCode;

                // For these three codes the exception's own Message is shown verbatim; every other
                // code maps its ErrorId to a resource string.
                errorMessage = commonException.ErrorCode == (int)CommonErrorCode.EDITORIAL_COMMANDLINE ||
                               commonException.ErrorCode == (int)CommonErrorCode.UNHANDLED_EXCEPTION ||
                               commonException.ErrorCode == (int)CommonErrorCode.IMMEDIATE_RESULT
                    ? commonException.Message
                    : ResourcesWrapper.GetResourceValue(commonException.ErrorId, null);

                try
                {
                    if (!string.IsNullOrEmpty(errorMessage) && commonException.CommonExceptionData != null)
                    {
                        // The resource text is used as a composite format string; fewer parameters
                        // than placeholders makes string.Format throw, which the catch handles.
                        errorMessage = string.Format(CultureInfo.CurrentCulture, errorMessage, commonException.CommonExceptionData.Paramters);
                    }
                }
                catch (Exception ex)
                {
                    string log = FormattableString.Invariant($"{nameof(errorMessage)} <{errorMessage}> is conflict with {nameof(commonException.CommonExceptionData.Paramters)} <{string.Join(", ", commonException.CommonExceptionData.Paramters)}>");

                    _logger.Error(ex, nameof(GetErrorCodeAndMessage), log);

                    // Blanking the message after a format failure routes it to the generic
                    // fallback below instead of showing unfilled placeholders.
                    errorMessage = string.Empty;
                }
            }
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = ResourcesWrapper.GetResourceValue(Instance.GenericErrorCode, null);
            }
        }

        /// <summary>
        /// Empty messages become the generic text with no code prefix, and InvalidErrorCode or
        /// showErrorCode false leaves a non-empty message unchanged.
        /// </summary>
        private static string GetErrorMessage(int errorCode, string errorMessage, bool showErrorCode = true)
        {
            string finalMessage;
            if (!string.IsNullOrEmpty(errorMessage))
            {
                if (showErrorCode && errorCode != InvalidErrorCode)
                {
                    // Argument 2 is the code and 0/1 are the bracket resources; if those are [ and
                    // ], code 1234 with message "Failed" gives "[#1234] Failed".
                    finalMessage = string.Format(CultureInfo.CurrentCulture, "{0}#{2:0}{1} {3}",
                        Resources.Left_Square_Brackets,
                        Resources.Right_Square_Brackets,
                        errorCode, errorMessage);
                }
                else
                {
                    finalMessage = errorMessage;
                }
            }
            else
            {
                finalMessage = ResourcesWrapper.GetResourceValue(Instance.GenericErrorCode, null);
            }

            return finalMessage;
        }

        private static CommonException FindCommonException(Exception ex)
        {
            if (ex == null)
            {
                return null;
            }

            // Outermost first: the first CommonException found walking InnerException is returned,
            // and null when the chain has none.
            return ex as CommonException ?? FindCommonException(ex.InnerException);
        }

        private static void ShowAndLogException(Exception exception, string errorMessage, bool allowShowNotification, bool showNotificationInPlace)
        {
            // A null exception is neither logged nor shown; Receive(null) still returns the
            // generic message computed earlier.
            if (exception == null)
            {
                return;
            }

            string caption = GenerateCaption(exception);
            _logger.Error(exception, caption, errorMessage);

            if (allowShowNotification && !_isShowingException)
            {
                try
                {
                    _isShowingException = true;
                    if (showNotificationInPlace)
                    {
                        MessageBox.Show(errorMessage, Resources.RMC_Title_Error);
                    }
                    else
                    {
                        ShowErrorNotification(errorMessage);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, nameof(ShowAndLogException), errorMessage);
                }
                finally
                {
                    // The finally clears the flag even when showing fails, so later errors can
                    // still open dialogs.
                    _isShowingException = false;
                }
            }
        }

        /// <summary>
        /// Starts from the type name and replaces it with [#code] id for CommonException or
        /// Cps2Exception, then merges in the inner exception's caption. If the inner caption
        /// contains the outer one, the inner replaces it. Otherwise it is appended unless already
        /// contained: "System.Exception" wrapping "[#5] X" gives "System.Exception - [#5] X".
        /// </summary>
        private static string GenerateCaption(Exception exception)
        {
            string caption = exception.GetType().ToString();
            if (exception is CommonException commonException)
            {
                caption = FormattableString.Invariant($"[#{commonException.ErrorCode}] {commonException.ErrorId}");
            }

            if (exception is Cps2Exception cpsException)
            {
                caption = FormattableString.Invariant($"[#{cpsException.ErrorCode}] {cpsException.ResourceId}");
            }

            if (exception.InnerException != null)
            {
                string subCaption = GenerateCaption(exception.InnerException);
                if (!string.IsNullOrEmpty(subCaption))
                {
                    if (subCaption.Contains(caption))
                    {
                        caption = subCaption;
                    }
                    else
                    {
                        // avoid circular reference
                        if (!caption.Contains(subCaption))
                        {
                            caption = FormattableString.Invariant($"{caption} - {subCaption}");
                        }
                    }
                }
            }

            return caption;
        }

        private static void ShowErrorNotification(string content)
        {
            ErrorMessageContext context = new ErrorMessageContext(content);
            // Showing the dialog is left to whoever subscribes to this event.
            EventAggregator.GetEvent<ShowErrorMessageDialogRequestedEvent>().Publish(context);
        }

        private static string GetFinalErrorMessage(Exception exception, bool showErrorCode = true)
        {
            // Dispatches through Instance so the mode-specific override supplies the code and
            // message.
            Instance.GetErrorCodeAndMessage(exception, out int errorCode, out string errorMessage);
            return GetErrorMessage(errorCode, errorMessage, showErrorCode);
        }

        /// <summary>
        /// Walks the whole inner chain; on the first memory exception it cleans memory and wraps
        /// the outermost exception, not the inner one, in RM_ERR_IN_MEM. Otherwise the input is
        /// returned unchanged.
        /// </summary>
        private static Exception HandleMemoryException(Exception exception)
        {
            Exception newEx = exception;

            for (Exception innerEx = exception; innerEx != null; innerEx = innerEx.InnerException)
            {
                if (innerEx is OutOfMemoryException || innerEx is InsufficientMemoryException)
                {
                    MemoryCleaner.CleanGarbageFromMemory();
                    newEx = new LegacyCommonException(CommonErrorCode.RM_ERR_IN_MEM, exception);
                    break;
                }
            }

            return newEx;
        }

        private static Notification GetInsufficientPermissionNotification()
        {
            // A new Notification is built for each call.
            return new Notification
            {
                Title = Resources.SERVER_ACCESS_CONTROL_DIALOG_BOX_TITLE,
                Content = Resources.SERVER_ACCESS_CONTROL_INSUFFICIENT_PERMISSIONS
            };
        }
    }
}
