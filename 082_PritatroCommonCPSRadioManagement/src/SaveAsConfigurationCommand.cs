/*
 * Saves the edited configuration under a new name and can apply it to selected radios. CanExecute
 * requires the role check to allow the action and a non-blank name. ExecuteCmd runs the save on a
 * BackgroundWorker while a progress dialog is shown. The worker writes the new id, the validity
 * flag and any error message into captured locals and the context, then signals an AutoResetEvent.
 * Afterwards the summary of the saved configuration is fetched and an apply batch runs when radios
 * are selected and the result is valid. A saved-without-apply notice is shown when the result is
 * not valid. The result is true when no error message was recorded.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using System.ComponentModel;
using Pritatro.CommonCPS.ResourceRepository;
using System.Threading;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// handler for SaveAsConfigurationCommand command
    /// </summary>
    class SaveAsConfigurationCommand : CommandBase
    {
        /// <summary>
        /// Disabled when the role monitor refuses, when the context is missing, or when the name is
        /// null or only whitespace, e.g. "  " trims to empty.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (Pritatro.CommonCPS.RadioManagement.Global.RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(""))
            {
                return false;
            }

            SaveAsConfigurationContext context = paras[0] as SaveAsConfigurationContext;
            
            if (context == null || context.NewConfigurationName == null)
            {
                return false;
            }

            return !string.IsNullOrEmpty(context.NewConfigurationName.Trim());
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            SaveAsConfigurationContext context = paras[0] as SaveAsConfigurationContext;
            // Guid.Empty marks "nothing saved"; the worker overwrites it only after the save call
            // returns normally.
            Guid newConfigurationID = Guid.Empty;
            bool isConfigurationValidToApply = true;

            // The worker's finally block signals this event; the UI thread waits on it only when
            // the dialog returned with Rate still below 100.
            using (AutoResetEvent resetEvent = new AutoResetEvent(false))
            {
                ProgressContext progressContext = new ProgressContext()
                {
                    Title = Resources.RMC_Action_SaveSet,
                    IsShowProgressBar = false
                };

                BackgroundWorker bw = new BackgroundWorker();

                // Runs on a thread-pool thread and communicates through the captured locals and
                // the shared context and progressContext objects.
                bw.DoWork += new DoWorkEventHandler((sender, e) =>
                {
                    using (PerformanceMeasure.StartNewAutomatic(new OperationInfo(OperationType.ManualInput, "Save Configuration As")))
                    {
                        try
                        {
                            // Clear last exception message
                            context.ExceptionMessage = string.Empty;
                            // Rate steps of 50, 70 and 90 follow the save, the clean mark and the
                            // result capture; the finally block raises Rate to 100 unless the
                            // dialog was cancelled.
                            progressContext.Rate = 50;

                            // The name is trimmed again, so surrounding spaces do not reach the
                            // save, e.g. " Site A " is saved as "Site A".
                            var res = ConfigEditorService.SaveChangeAndApplyConfiguration(context.Configuration, context.NewConfigurationName.Trim());
                            progressContext.Rate = 70;

                            // The document is marked clean only after the save returns without
                            // throwing; on failure its state is left untouched.
                            context.Configuration.BLDocument.SetDocumentClean();
                            progressContext.Rate = 90;
                            
                            newConfigurationID = res.NewConfigurationUuid;
                            isConfigurationValidToApply = res.IsValidToApply;
                        }
                        catch (CommonException ex)
                        {
                            isConfigurationValidToApply = false;
                            // Codes 7500, 7503 and 7505 map to dedicated resource messages. Codes
                            // 1 and 2050 append the exception text when present, and otherwise,
                            // like every other code, the resource looked up by ErrorId.
                            if (ex.ErrorCode == 7500)
                            {
                                context.ExceptionMessage = Resources.SERVER_CONFIGURATION_NAME_DUPLICATE;
                            }
                            else if (ex.ErrorCode == 7503)
                            {
                                context.ExceptionMessage = Resources.SERVER_CONFIGURATION_NOT_FOUND;
                            }
                            else if (ex.ErrorCode == 7505)
                            {
                                context.ExceptionMessage = Resources.SERVER_CONFIGURATION_SET_NAME_DUPLICATE;
                            }
                            else if (ex.ErrorCode == 1 || ex.ErrorCode == 2050)
                            {
                                if (!string.IsNullOrWhiteSpace(ex.Message))
                                {
                                    context.ExceptionMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.Save_Change_Exception.ToString()) + " " + ex.Message;
                                }
                                else
                                {
                                    context.ExceptionMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.Save_Change_Exception.ToString()) + "\r\n" + ResourcesWrapper.GetResourceValue(ex.ErrorId);
                                }
                            }
                            else
                            {
                                context.ExceptionMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.Save_Change_Exception.ToString()) + "\r\n" + ResourcesWrapper.GetResourceValue(ex.ErrorId);
                            }

                            Logger.Error(ex, ex.ErrorId, context.ExceptionMessage);
                        }
                        catch (Exception ex)
                        {
                            // Any other exception falls back to the generic save-change message
                            // followed by the exception text.
                            isConfigurationValidToApply = false;

                            context.ExceptionMessage = ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.Save_Change_Exception.ToString()) + " " + ex.Message;
                            Logger.Error(ex, "SaveAsConfigurationCommand", context.ExceptionMessage);

                        }
                        finally
                        {
                            // Prevent progress page keep indefinitely.
                            if (progressContext != null)
                            {
                                // Forcing Rate to 100 lets the progress dialog finish even when
                                // the save failed; a cancelled dialog is left as it is.
                                if (!progressContext.IsCancelled
                                    && progressContext.Rate < 100)
                                {
                                    progressContext.Rate = 100;
                                }
                            }

                            // The event is signalled and completion is flagged on the context
                            // whatever the outcome.
                            resetEvent.Set();
                            // mark a flag to indicate this async operation has been finished.
                            context.IsCommandCompleted = true;
                            bw.Dispose();
                        }
                    }
                });

                // The worker is started before the progress dialog is shown.
                bw.RunWorkerAsync();

                InteractionHelper.InteractionFactory.GetInstance().ShowProgressDialog(progressContext);

                // If the dialog returned before the worker reached 100, this blocks until the
                // worker signals, so the locals below hold their final values.
                if(progressContext.Rate < 100)
                {
                    resetEvent.WaitOne();
                }

                // An empty id means the save did not finish. The return is true only if no message
                // was recorded, so a failure that set a message returns false.
                if (newConfigurationID == Guid.Empty)
                {
                    context.IsConfigurationValidToApply = false;
                    return string.IsNullOrEmpty(context.ExceptionMessage);
                }

                // apply Configuration to selected radios if any
                Configuration newConfiguration = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter.ToUiModel(Pritatro.CommonCPS.RadioManagement.SharedServices.ServerAccessor.GetInstance().GetConfigurationSummaryById(newConfigurationID));
                
                // The single & evaluates both sides but gives the same result as &&. When
                // AutoDeletePrevious is set the original configuration is passed as the third
                // argument, otherwise null.
                if (context.SelectedRadios.Any() & isConfigurationValidToApply)
                {
                    
                    var batch = new BatchOp.ApplyConfigurationBatchOp(context.SelectedRadios, newConfiguration, context.IsAutoDeletePreviousConfiguration ? context.Configuration : null);
                    ExecuteBatchOp(batch);
                }

                // A save that is not valid to apply is reported by the new configuration's name
                // and recorded on the context.
                if(!isConfigurationValidToApply)
                {
                    Interaction.ShowSaveConfigWithoutApplyNotificationDialog(newConfiguration.Name);
                    context.IsConfigurationValidToApply = false;
                }
            }

            return string.IsNullOrEmpty(context.ExceptionMessage);
        }
    }
}
