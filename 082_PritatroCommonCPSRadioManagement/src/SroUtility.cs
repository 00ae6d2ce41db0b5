/*
 * Runs single-radio operations (read, clone, write, register, upgrade, recover) on one device
 * picked in the UI, and maps operation modes to their title text. Each operation looks up the
 * radio on the server by the first selected device's serial number, builds a job or command
 * context, and passes it to a command from CommandHandlerFactory. Errors are wrapped as
 * LegacyCommonException and shown in a notification dialog on the WPF dispatcher; WriteDevice
 * rethrows instead. RuntimeInfo.ActiveDataContext is the shared state: it drives the
 * unsaved-changes pre-check and supplies the opened configuration that clone and write combine
 * into the target radio.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SingleRadioOperation;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using EntityModel = Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// This class provides utility methods for SRO.
    /// </summary>
    internal class SroUtility
    {
        /// <summary>
        /// Returns a new SroUtility on every access; the class holds no fields, so each Instance
        /// call just gives access to the instance methods.
        /// </summary>
        public static SroUtility Instance => new SroUtility();

        /// <summary>
        /// convert mode to string, used to getting SRO title
        /// </summary>
        /// <param name="actionMode"></param>
        /// <returns></returns>
        public static string ModeToString(SROOperationMode actionMode)
        {
            // Any mode not listed below keeps this empty string, so callers get an empty title
            // rather than an exception.
            string result = string.Empty;
            switch (actionMode)
            {
                case SROOperationMode.Read:
                    result = Resources.RMC_Action_SRORead;
                    break;
                case SROOperationMode.Write:
                    result = Resources.RMC_Action_SROWrite;
                    break;
                case SROOperationMode.Clone:
                    result = Resources.RMC_Action_SROClone;
                    break;
                case SROOperationMode.Register:
                    result = Resources.RMC_Action_SROLicense;
                    break;
                case SROOperationMode.Upgrade:
                    result = Resources.RMC_Action_SROUpgrade;
                    break;
                case SROOperationMode.Recover:
                    result = Resources.RMC_Action_SRORecover;
                    break;
            }

            return result;
        }

        /// <summary>
        /// pre-check whether can do sro operation
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        public static bool PreCheckCanDoSROOperation(string resource)
        {
            //if current config (set) is dirty, do not execute SRO, and show message
            if (IsDirty())
            {
                // The resource text is formatted into the save-changes message, so the dialog
                // names the operation being blocked.
                string message = string.Format(CultureInfo.InvariantCulture, Resources.RMC_SRO_Error_SaveChangesBeforeRunning, resource);
                InteractionFactory.GetInstance().ShowNotificationDialog(message, Resources.Validator_MessageBox_Caption);

                // The dialog has already been shown here, so false only tells the caller not to
                // start the operation.
                return false;
            }

            return true;
        }

        /// <summary>
        /// check whether can do sro operation
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="operationMode"></param>
        /// <param name="connectionMode"></param>
        /// <returns></returns>
        public static bool CheckCanDoSROOperation(RadioBase radio, SROOperationMode operationMode, SROConnectionMode connectionMode)
        {
            // Only KPG-capable connections are restricted; any other connection mode, and Read,
            // Register, Upgrade or Recover over any mode, fall through to true.
            if (connectionMode == SROConnectionMode.KPGCapableRadio)
            {
                if (operationMode == SROOperationMode.Clone || operationMode == SROOperationMode.Write)
                {
                    //if change indicator equal to white or yellow, can Clone and Write
                    if ((ChangeIndicatorEnum)radio.ChangeIndicator != ChangeIndicatorEnum.white && (ChangeIndicatorEnum)radio.ChangeIndicator != ChangeIndicatorEnum.yellow)
                    {
                        // Example: a Clone over KPGCapableRadio on a radio whose indicator is
                        // neither white nor yellow returns false, and CloneDevice and WriteDevice
                        // then throw SROChangeIndicatorError.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Set Read Password
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="readPassword"></param>
        public static void SetReadPassword(RadioBase radio, string readPassword)
        {
            // A null or empty password leaves the radio untouched, so an add without a password
            // keeps the radio's default.
            if (string.IsNullOrEmpty(readPassword))
            {
                return;
            }

            // Only PCRRadio carries a codeplug password; for any other RadioBase subtype the
            // password is silently dropped.
            if (radio is PCRRadio)
            {
                (radio as PCRRadio).CodeplugPassword = readPassword;
            }
        }

        /// <summary>
        /// Reset a password to radio.
        /// </summary>
        /// <param name="radioOnserver"></param>
        /// <param name="readPassword"></param>
        public static void ResetRadioPassword(EntityModel.Radio radioOnserver, string readPassword)
        {
            // An empty password skips the server call entirely, so the existing server password
            // stays in place.
            if (string.IsNullOrEmpty(readPassword))
            {
                return;
            }

            // The server radio's Uuid and Timestamp are passed along with the password so the
            // reset-identifiers command targets that exact server record.
            ResetIdentifiersContext context = new ResetIdentifiersContext(radioOnserver.Uuid, radioOnserver.Timestamp)
            {
                Password = readPassword
            };
            // The reset is done through the command handler rather than by changing the entity
            // directly, so the change goes to the server the same way other identifier resets do.
            CommandHandlerFactory.GetCommandHandlerInstance().ResetIndentifiersCommand.Execute(context);
        }

        /// <summary>
        /// get opened configuration
        /// </summary>
        /// <returns></returns>
        public static Configuration GetOpenedConfiguration()
        {
            // Stays null when the active context is not a Configuration (for example a Set or
            // SetCategory), and callers then combine against null.
            Configuration configuration = null;

            if (RuntimeInfo.ActiveDataContext is Configuration)
            {
                configuration = (Configuration)RuntimeInfo.ActiveDataContext;
                // The UI copy of the configuration can outlive its server record, so its summary
                // is re-read by ID; ID must hold a value here because .Value is read directly.
                var configSummary = ServerAccessor.GetInstance(true, false).GetConfigurationSummaryById(configuration.ID.Value);
                if (configSummary == null)
                {
                    // Throwing here stops clone or write before anything is scheduled against a
                    // configuration that is gone.
                    throw new LegacyCommonException(CommonErrorCode.CommonConfigurationDeleted, "configuration has been deleted");
                }
            }

            return configuration;
        }

        /// <summary>
        /// indicator whether value of single opened inccompatible config or set is dirty
        /// </summary>
        /// <returns></returns>
        private static bool IsDirty()
        {
            // Any other kind of active context, including none, counts as not dirty, so the
            // pre-check lets the operation run.
            bool isToBeSaved = false;

            if (RuntimeInfo.ActiveDataContext is Configuration)
            {
                isToBeSaved = (RuntimeInfo.ActiveDataContext as Configuration).IsDirty;
            }
            else if (RuntimeInfo.ActiveDataContext is SetCategory)
            {
                SetCategory category = (SetCategory)RuntimeInfo.ActiveDataContext;
                // When a set is active inside the category, that set's dirty flag decides, and the
                // category's own flag is used only when no set is active.
                if (category.ActiveSet != null)
                {
                    isToBeSaved = category.ActiveSet.IsDirty;
                }
                else
                {
                    isToBeSaved = category.IsDirty;
                }
            }
            else if (RuntimeInfo.ActiveDataContext is Set)
            {
                isToBeSaved = (RuntimeInfo.ActiveDataContext as Set).IsDirty;
            }

            return isToBeSaved;
        }

        /// <summary>
        /// handle jobt exception
        /// </summary>
        /// <param name="ex"></param>
        public void HandleSingleRadioOperationException(CommonException ex)
        {
            // Nothing is shown when there is no WPF Application, which lets this run without a UI;
            // a null exception is also ignored.
            if (ex != null && System.Windows.Application.Current != null)
            {
                // With parameters, the text for ErrorId is resolved with them filled in; otherwise
                // it is resolved with null parameters in the else branch.
                if (ex.CommonExceptionData != null && ex.CommonExceptionData.Paramters != null && ex.CommonExceptionData.Paramters.Length > 0)
                {
                    // BeginInvoke moves the dialog onto the UI thread, and Wait blocks the calling
                    // worker until that call has finished, so the operation does not go on while
                    // the message is pending.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        string message = string.Format(
                       CultureInfo.CurrentCulture,
                       ResourcesWrapper.GetResourceValue(ex.ErrorId, ex.CommonExceptionData.Paramters));

                        InteractionFactory.GetInstance().ShowNotificationDialog(message, Resources.Validator_MessageBox_Caption);
                    })).Wait();
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        InteractionFactory.GetInstance().ShowNotificationDialog(
                        ResourcesWrapper.GetResourceValue(ex.ErrorId, null),
                        Resources.Validator_MessageBox_Caption);
                    })).Wait();
                }
            }
        }

        /// <summary>
        /// Handles the result of a finished server job rather than a thrown exception, and acts
        /// only when the job summary carries an error code.
        /// </summary>
        public void HandleSingleRadioOperationException(JobSummaryViewEntity jobSummary, SROProgressContext progressContext, LocalService.LocalService.SingleRadioOperationJobEvtDelegate jobMethod)
        {
            if (jobSummary.ErrorCode != null)
            {
                // The progress rate is set to 100 first so the progress UI shows the operation as
                // finished before the error dialog appears.
                progressContext.Rate = 100;//update the progress UI to finish

                JobBase jobBase = ModelConverter.ToUiModel(jobSummary);
                // The error-ID line is built from the UI model's ErrorCode, which is converted
                // from the job summary.
                string sroErrorStatement = string.Format(CultureInfo.InvariantCulture, Resources.RMC_SRO_GeneralError_ErrorID, jobBase.ErrorCode);
                string sroGeneralError = Resources.RMC_Confirmation_SROGeneralErrorDescription;
                // A non-empty job Reason replaces the generic description, so the dialog shows the
                // server's specific cause when one exists.
                if (!string.IsNullOrEmpty(jobBase.Reason))
                {
                    sroGeneralError = jobBase.Reason;
                }

                // The job container Uuid goes into the dialog context together with both texts,
                // tying the message to the job that failed.
                SROErrorMessageContext context = new SROErrorMessageContext(sroGeneralError, sroErrorStatement, jobSummary.JobContainerUuid);
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    InteractionFactory.GetInstance().ShowSROErrorMessageDialog(context);
                })).Wait();
            }
        }

        /// <summary>
        /// True when a server job event is a read/write job of the radio this operation runs on.
        /// </summary>
        public bool CheckSROIfNeedToHandleServerJobEvent(JobSummaryViewEntity jobSummary, string serialNumber)
        {
            // Any summary that is not a ReadWriteJobViewSummary gives false; the serial comparison
            // is ordinal and case-sensitive, so "AB12" and "ab12" do not match.
            return jobSummary is ReadWriteJobViewSummary readWriteJob && string.Equals(readWriteJob.SerialNumber, serialNumber, StringComparison.Ordinal);
        }

        /// <summary>
        /// Unlike the exception handler, this does not check Application.Current for null, so it
        /// needs a running WPF application.
        /// </summary>
        public void ShowNotificationDialogDuringProgress(string content, string title)
        {
            // Wait blocks the calling thread until the dialog call has run on the UI thread,
            // keeping the progress flow paused meanwhile.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                InteractionFactory.GetInstance().ShowNotificationDialog(content, title);
            })).Wait();
        }

        /// <summary>
        /// Executes the SRO read operation.
        /// </summary>
        /// <param name="context">
        /// Selected radio context holding the radio to be read and its password.
        /// </param>
        /// <param name="scheduleJobContext">
        /// Schedule job context used to schedule the read job.
        /// </param>
        /// <returns>
        /// Radio object of the read radio.
        /// </returns>
        public RadioBase ReadDevice(SROSelectRadioContext context, ScheduleJobContext scheduleJobContext)
        {
            // Set on success, and set to null by both catch blocks, so a null return means the
            // read was not scheduled.
            RadioBase createdRadio;
            try
            {
                if (context == null)
                {
                    // A bare Exception is thrown so that the general catch below wraps it as a
                    // CommonRadioReadFailed error and reports it like any other failure.
                    throw new Exception();
                }

                // Only the first selected device is read; an empty device list throws here and is
                // reported as a read failure.
                string tempRadioSerialNumber = context.SelectedDevices[0].SerialNumber;
                // Whether the serial number already exists on the server decides between adding a
                // new radio and resetting the existing radio's password.
                EntityModel.Radio radioOnServer = ServiceContainer.Instance.SingleRadioOperationService.CheckRadioIfExistOnServer(tempRadioSerialNumber);
                if (radioOnServer == null)
                {
                    //if radio doesn't exist on server, SRO add a radio
                    AddRadioContext addRadioContext = new AddRadioContext
                    {
                        Radio = UIRadioFactory.CreateNewRadio()
                    };
                    // The new radio gets the device's serial number so the lookup by device ID
                    // after the add can find the record it created.
                    addRadioContext.Radio.SerialNumber = tempRadioSerialNumber;
                    SetReadPassword(addRadioContext.Radio, context.SelectedDevices[0].Password);

                    // The radio has to exist on the server before scheduling, because the job is
                    // built from the server record fetched next.
                    CommandHandlerFactory.GetCommandHandlerInstance().AddRadioCommand.Execute(addRadioContext);
                }
                else
                {
                    //if radio exist on server, then set password.
                    ResetRadioPassword(radioOnServer, context.SelectedDevices[0].Password);
                }

                //SRO schedule job
                scheduleJobContext.IsSingleRadioOperation = true;
                // A fresh collection replaces whatever radios the caller's context held, so the
                // job contains only this one radio.
                scheduleJobContext.Radios = new System.Collections.ObjectModel.ObservableCollection<RadioBase>();
                // The radio is re-read after the add or password reset so the scheduled radio
                // reflects the current server state.
                EntityModel.Radio foundRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(tempRadioSerialNumber, false);
                if (foundRadio == null)
                {
                    // A missing record at this point means the add or lookup failed, and it is
                    // reported through the CommonException handler.
                    throw new LegacyCommonException(CommonErrorCode.CommonConfigurationRadioNotExist);
                }
                // The same converted radio is both scheduled and returned to the caller.
                createdRadio = ModelConverter.ToUiModel(foundRadio, true);
                scheduleJobContext.Radios.Add(createdRadio);
                scheduleJobContext.Type = ScheduledJobType.Read;
                // The read job is scheduled with wired-or-OTA transport and the single-radio flag
                // set above.
                scheduleJobContext.ConnectionMethod = TransportPreference.WiredOrOTA;
                CommandHandlerFactory.GetCommandHandlerInstance().ScheduleJobCommand.Execute(scheduleJobContext);
            }
            catch (CommonException comEx)
            {
                // Command errors from the server are shown to the user and turned into a null
                // return instead of propagating.
                Instance.HandleSingleRadioOperationException(comEx);
                createdRadio = null;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with the read-failed code and the original
                // exception as inner exception before being shown.
                CommonException comEx = new LegacyCommonException(CommonErrorCode.CommonRadioReadFailed, "Failed to Create radio by SRO read", ex);
                Instance.HandleSingleRadioOperationException(comEx);
                createdRadio = null;
            }

            return createdRadio;
        }

        /// <summary>
        /// Executes the SRO Clone operation.
        /// </summary>
        /// <param name="context">
        /// Selected radio context holding the target radio to whom data is to be cloned.
        /// </param>
        /// <param name="radioBase">
        /// The combined target radio, or null if the operation failed.
        /// </param>
        public void CloneDevice(SROSelectRadioContext context, out RadioBase radioBase)
        {
            // The out parameter is assigned up front so it is defined on every path, including
            // early throws.
            radioBase = null;
            try
            {
                if (context == null)
                {
                    throw new Exception();
                }

                // Only the first selected device is treated as the clone target.
                string targetRadioSerialNumber = context.SelectedDevices[0].SerialNumber;
                EntityModel.Radio foundRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(targetRadioSerialNumber, false);
                if (foundRadio == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.CommonConfigurationRadioNotExist);
                }

                // The server radio is combined with the configuration open in the UI, and the
                // combined radio is what gets written.
                RadioIdentityHandler combineer = new RadioIdentityHandler();
                Configuration configuration = GetOpenedConfiguration();
                radioBase = combineer.Combine(foundRadio, configuration);

                // The indicator check runs on the combined radio, so a failing check throws before
                // any job is scheduled.
                if (!CheckCanDoSROOperation(radioBase, context.OperationMode, context.SelectedDevices[0].ConnectionMode))
                {
                    throw new LegacyCommonException(CommonErrorCode.SROChangeIndicatorError);
                }

                //SRO schedule job
                ScheduleJobContext scheduleJobContext = new ScheduleJobContext
                {
                    IsSingleRadioOperation = true,
                    Radios = new System.Collections.ObjectModel.ObservableCollection<RadioBase>() { radioBase },
                    Type = ScheduledJobType.Write,
                    ConnectionMethod = TransportPreference.WiredOrOTA,
                    TypeWriteNoSwitchover = true
                };
                // The write job carries only the combined radio and is scheduled with the
                // no-switchover write flag.
                CommandHandlerFactory.GetCommandHandlerInstance().ScheduleJobCommand.Execute(scheduleJobContext);
            }
            catch (CommonException comEx)
            {
                Instance.HandleSingleRadioOperationException(comEx);
                // On a reported failure the caller receives null, even if combining had already
                // produced a radio.
                radioBase = null;
            }
            catch (Exception ex)
            {
                // Non-command failures are wrapped with the clone-failed code and shown, matching
                // ReadDevice's handling.
                CommonException comEx = new LegacyCommonException(CommonErrorCode.CommonRadioCloneFailed, "Failed to Clone data to radio by SRO clone", ex);
                Instance.HandleSingleRadioOperationException(comEx);
                radioBase = null;
            }
        }

        /// <summary>
        /// Executes the SRO Write operation.
        /// </summary>
        /// <param name="sourceRadioSerialNumber">
        /// Source Radio Serial Number from which the radio identity is copied.
        /// </param>
        /// <param name="context">
        /// Selected radio context holding the target radio to whom data is to be written.
        /// </param>
        /// <param name="IsApplyConfig">
        /// Whether the opened configuration is combined into the target radio.
        /// </param>
        /// <param name="IsCombineRadioIdentity">
        /// Whether the source radio identity is pasted into the target radio.
        /// </param>
        public void WriteDevice(string sourceRadioSerialNumber, SROSelectRadioContext context, bool IsApplyConfig, bool IsCombineRadioIdentity)
        {
            // Unlike the other operations, failures here are not shown; every exception, including
            // command errors, is rethrown wrapped with the CommonRadioCloneFailed code.
            try
            {
                if (context == null)
                {
                    throw new Exception();
                }

                string targetRadioSerialNumber = context.SelectedDevices[0].SerialNumber;
                EntityModel.Radio foundRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(targetRadioSerialNumber, false);
                if (foundRadio == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.CommonConfigurationRadioNotExist);
                }

                // Stays null when the configuration is not applied, which sends the identity paste
                // below to fetch the target itself.
                RadioBase combinedTargetRadio = null;
                // if Combine the config, Combine Target Radio
                if (IsApplyConfig)
                {
                    // When applying the configuration, the combined radio serves only as the paste
                    // target or is dropped; the job uses a fresh server copy.
                    RadioIdentityHandler combineer = new RadioIdentityHandler();
                    Configuration configuration = GetOpenedConfiguration();
                    combinedTargetRadio = combineer.Combine(foundRadio, configuration);
                }

                //if combine identity, Combine Paste Source And Combined Target Radio
                if (IsCombineRadioIdentity)
                {
                    // The copy command runs before the paste, which reads the copied records from
                    // CommonBase.Global.CopiedRadioIdentityRecordsToCopy.
                    ICommandImplementation copyCommand = CommandHandlerFactory.GetCommandHandlerInstance().CopyRadioIdentityCommand;
                    EntityModel.Radio foundSource = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(sourceRadioSerialNumber, false);
                    RadioBase sourceRadio = ModelConverter.ToUiModel(foundSource, true);
                    IList<RadioBase> copiedRecordsToCopy = new List<RadioBase> { sourceRadio };
                    copyCommand.Execute(copiedRecordsToCopy);

                    // combine target radio
                    if (combinedTargetRadio == null)
                    {
                        var combinedfoundRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(targetRadioSerialNumber, false);
                        combinedTargetRadio = ModelConverter.ToUiModel(combinedfoundRadio, true);
                    }
                    // These out results of the paste are not used afterwards in this method.
                    var fieldWarningList = new List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>>();
                    RadioBase combinedRadio;
                    EntityModel.Radio combinedRadioEntityModel;
                    List<FieldPasteWarningInfo> fieldPasteWarningInfoList = new List<FieldPasteWarningInfo>();

                    // Pastes the copied source identity into the target radio through the local
                    // service.
                    LocalServiceProxy.GetInstance().LocalService.PasteRadioIdentity(CommonBase.Global.CopiedRadioIdentityRecordsToCopy, combinedTargetRadio, out fieldWarningList, out combinedRadio, out combinedRadioEntityModel, out fieldPasteWarningInfoList);
                }

                //SRO schedule job
                //target radio object common 2 cases: open direct OR combined
                foundRadio = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(targetRadioSerialNumber, false);
                RadioBase targetCommonRadio = ModelConverter.ToUiModel(foundRadio, true);
                // The change-indicator check uses this re-read radio, not the in-memory combined
                // one.
                if (!CheckCanDoSROOperation(targetCommonRadio, context.OperationMode, context.SelectedDevices[0].ConnectionMode))
                {
                    throw new LegacyCommonException(CommonErrorCode.SROChangeIndicatorError);
                }

                ScheduleJobContext scheduleJobContext = new ScheduleJobContext
                {
                    IsSingleRadioOperation = true,
                    Radios = new System.Collections.ObjectModel.ObservableCollection<RadioBase>() { targetCommonRadio },
                    Type = ScheduledJobType.Write,
                    ConnectionMethod = TransportPreference.WiredOrOTA,
                    TypeWriteNoSwitchover = true
                };
                CommandHandlerFactory.GetCommandHandlerInstance().ScheduleJobCommand.Execute(scheduleJobContext);
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception so callers can see the
                // real cause.
                throw new LegacyCommonException(CommonErrorCode.CommonRadioCloneFailed, "Failed to write data to radio by SRO write", ex);
            }
        }

        /// <summary>
        /// Initialize license archieve based on selected radio.
        /// </summary>
        /// <param name="registerContext"></param>
        /// <returns></returns>
        public bool RegisterRadio(RegisterRadioLicenseContext registerContext)
        {
            // The return value is true on failure and false on success, despite the method name.
            bool exception = false;

            try
            {
                if (registerContext == null)
                {
                    throw new Exception();
                }

                // Only the first device of the selected-radio context is registered.
                SRODeviceItem deviceItem = registerContext.SROSeletedRadioContext.Devices[0];
                // A temporary radio is generated for the register mode and only its serial number
                // is used, to look up the server record.
                string serialNumber = LocalServiceProxy.GetInstance().LocalService.GenerateTempRadioForSROOperation(deviceItem, SROOperationMode.Register).SerialNumber;
                EntityModel.Radio radioOnServer = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(serialNumber, false);
                if (radioOnServer == null)
                {
                    // A missing server record is reported through the CommonException handler and
                    // the method returns true.
                    throw new LegacyCommonException(CommonErrorCode.CommonConfigurationRadioNotExist);
                }

                // Init the device itme, so user can select FID in UI.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    registerContext.SelectedDevices.Clear();
                    registerContext.SelectedDevices.Add(ModelConverter.ToUiModel(radioOnServer, true));
                })).Wait();

                // The context will be used with other business logic to execute job.
                CommandHandlerFactory.GetCommandHandlerInstance().RegisterRadioLicenseCommand.Execute(registerContext, 0);
            }
            catch (CommonException comEx)
            {
                Instance.HandleSingleRadioOperationException(comEx);
                exception = true;
            }
            catch (Exception ex)
            {
                // Non-command failures are wrapped with the register-failed code and shown.
                CommonException comEx = new LegacyCommonException(CommonErrorCode.CommonSRORegisterFailed, "Failed to Upgrade radio by SRO Upgrade", ex);
                Instance.HandleSingleRadioOperationException(comEx);
                exception = true;
            }

            //if ensure do not catch this exception then it will leave the UI progress window as is  
            return exception;
        }

        /// <summary>
        /// Recover device
        /// </summary>
        /// <param name="context"></param>
        /// <param name="selectFirmwareContext"></param>
        /// <returns></returns>
        public bool RecoverDevice(SROSelectRadioContext context, SelectFirmwareContext selectFirmwareContext)
        {
            // Recovery shares UpdateDevice with upgrade and differs only in the command; it
            // reports failures with the same upgrade-failed code.
            return UpdateDevice(context, selectFirmwareContext, CommandHandlerFactory.GetCommandHandlerInstance().RecoverFirmwareCommand, CommonErrorCode.CommonSROUpgradeFailed);
        }

        /// <summary>
        /// Upgrade device
        /// </summary>
        /// <param name="context"></param>
        /// <param name="selectFirmwareContext"></param>
        /// <returns></returns>
        public bool UpgradeDevice(SROSelectRadioContext context, SelectFirmwareContext selectFirmwareContext)
        {
            // Upgrade runs the firmware-selection command on the prepared context.
            return UpdateDevice(context, selectFirmwareContext, CommandHandlerFactory.GetCommandHandlerInstance().SelectFirmwareForUpgradeCommand, CommonErrorCode.CommonSROUpgradeFailed);
        }

        /// <summary>
        /// Checks that the radio and the firmware package exist, then runs the given command on the
        /// firmware context; it returns true on failure, false on success.
        /// </summary>
        private bool UpdateDevice(SROSelectRadioContext context, SelectFirmwareContext selectFirmwareContext, ICommandImplementation updateCommand, CommonErrorCode errorCode)
        {
            bool exception = false;

            try
            {
                if (context == null)
                {
                    throw new Exception();
                }

                string serialNumber = context.SelectedDevices[0].SerialNumber;
                // The firmware is read from the context before any server lookup, and its Uuid is
                // used for the package check below.
                Firmware firmware = selectFirmwareContext.SelectedFirmware;

                EntityModel.Radio radioOnServer = ServiceContainer.Instance.RadioService.GetRadioByDeviceID(serialNumber, false);
                if (radioOnServer == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.CommonConfigurationRadioNotExist);
                }

                // Stops before running the command when the selected firmware's package is not
                // found on the server.
                if (ServiceContainer.Instance.PackageManagementService.GetPackage(firmware.Uuid) == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.CommonPackageNotExist);
                }

                ObservableCollection<RadioBase> radios = new ObservableCollection<RadioBase> { ModelConverter.ToUiModel(radioOnServer, true) };
                // The context's radio list is replaced with just the server radio, so the command
                // updates only this device.
                selectFirmwareContext.Radios = radios;
                updateCommand.Execute(selectFirmwareContext);
            }
            catch (CommonException comEx)
            {
                Instance.HandleSingleRadioOperationException(comEx);
                exception = true;
            }
            catch (Exception ex)
            {
                // The error code given by the caller is used here, so recover and upgrade report
                // failures alike.
                CommonException comEx = new LegacyCommonException(errorCode, "Failed to Update radio by SRO Upgrade", ex);
                Instance.HandleSingleRadioOperationException(comEx);
                exception = true;
            }

            //if ensure do not catch this exception then it will leave the UI progress window as is
            return exception;
        }
    }
}
