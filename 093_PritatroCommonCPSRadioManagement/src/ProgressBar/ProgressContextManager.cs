/*
 * Drives the progress dialog model for a run. It holds one progress context, starts and completes
 * its steps, and turns BackgroundWorker progress reports into a percentage, a description and a
 * performance sub-measurement for each reported status. The first SetContext keeps the given
 * context, and later calls merge each item's context into that same instance through Update.
 * Showing the dialog, completing all steps and setting the show-hide option do nothing before a
 * context is set. Starting, completing the current step and closing go through the ProgressContext
 * property, which throws.
 */
using System;
using System.ComponentModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    public class ProgressContextManager : IProgressContextManager
    {
        private readonly IInteraction _interaction;
        private CpsProgressContext _progressContext;
        private ProgressStatus _lastStatus;
        /// <summary>
        /// The sub-measurer for the status reported last; it is stopped when the status changes or
        /// progress reaches 100.
        /// </summary>
        private Pritatro.Common.LogUtility.PerformanceMeasurement.IPerformanceMeasurer _lastPerformanceMeasurer;
        private readonly Func<IPerformanceMeasurer> GetMeasurer;

        /// <summary>
        /// Evaluated on every access, so it follows whatever measurer the owner holds at that
        /// moment.
        /// </summary>
        public IPerformanceMeasurer PerformanceMeasurer => GetMeasurer();

        public ProgressContextManager(IInteraction interaction, Func<IPerformanceMeasurer> getMeasurer)
        {
            _interaction = interaction;
            this.GetMeasurer = getMeasurer;
        }

        private CpsProgressContext ProgressContext
        {
            get
            {
                if (null == _progressContext)
                {
                    // A dialog step before SetContext fails here instead of with a null reference;
                    // showing, completing or setting the option of a run that never set one does
                    // nothing.
                    throw new InvalidOperationException(string.Format("{0} {1}", GetType(), nameof(_progressContext)));
                }

                return _progressContext;
            }
        }

        public void SetContext(CpsProgressContext progressContext)
        {
            if (null == _progressContext)
            {
                _progressContext = progressContext;
                return;
            }
            // The first context stays the live object that the dialog was shown with; later
            // contexts only update it.
            _progressContext.Update(progressContext);
        }

        public void ShowCpsProgressDialog()
        {
            if (null != _progressContext)
            {
                _interaction.ShowCpsProgressDialog(_progressContext);
            }
        }

        public void CompleteAll(string completedMessage, string notificationMessage = null, bool? isAutoClose = null)
        {
            _progressContext?.CompleteAll(completedMessage, notificationMessage, isAutoClose);
        }

        public void CloseDialog()
        {
            ProgressContext.CloseDialog();
        }

        public void SetIsShowHideOption(bool showHideOption)
        {
            if (null != _progressContext)
            {
                _progressContext.ShowHideOption = showHideOption;
            }
        }

        public void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var state = e.UserState;
            // The percentage is passed on before the state is examined, so even a report without
            // user state moves the bar.
            _progressContext.ProgressRateChanged(e.ProgressPercentage);
            string stateString = string.Empty;
            if (state is ProgressStatus)
            {
                var newProgressStatus = (ProgressStatus)state;
                stateString = DeviceEnumProgressStatusToStringConverter(newProgressStatus);
                // At 100 percent or more the current sub-measurer stops and no new one starts,
                // even when the status differs.
                if (e.ProgressPercentage >= 100)
                {
                    _lastPerformanceMeasurer?.Stop();
                }
                else if (_lastStatus != newProgressStatus)
                {
                    _lastPerformanceMeasurer?.Stop();
                    var measurer = PerformanceMeasurer;
                    if (null != measurer)
                    {
                        // For example, a switch to UpdatingTTS starts a sub-measurer that has the
                        // parent's operation type and is named "[UpdatingTTS]".
                        _lastPerformanceMeasurer = measurer.StartSubMeasurer(new OperationInfo(measurer.OperationInfo.OperationType, $"[{newProgressStatus}]"));
                    }
                    _lastStatus = newProgressStatus;
                }
            }
            else if (state is string)
            {
                stateString = state as string;
            }
            // Statuses with no mapped text, and empty strings, leave the description as it was.
            if (!string.IsNullOrEmpty(stateString))
            {
                _progressContext.ProgressDescriptionChanged(stateString);
            }
        }

        public void StartCurrentWorker()
        {
            ProgressContext.Start();
        }

        public void CompleteCurrentWorker()
        {
            ProgressContext.CompleteCurrent(null, null);
        }

        private string DeviceEnumProgressStatusToStringConverter(ProgressStatus statusID)
        {
            switch (statusID)
            {
                case ProgressStatus.ReadingCPFromRadio:
                {
                    return Resources.ProgressStatus_ReadingCP;
                }
                // These three statuses share one image-writing description.
                case ProgressStatus.UpgradeOS:
                case ProgressStatus.DownloadAppImageFile:
                case ProgressStatus.UpgradeAppImageFile:
                    return Resources.ProgressStatus_WriteImage;
                case ProgressStatus.WritingCPToRadio:
                {
                    return Resources.ProgressStatus_WritingCP;
                }
                case ProgressStatus.UpdatingLP:
                {
                    return Resources.ProgressStatus_WritingLP;
                }
                case ProgressStatus.UpdatingTTS:
                {
                    return Resources.ProgressStatus_WritingTTS;
                }
                case ProgressStatus.UpdatingVA:
                {
                    return Resources.ProgressStatus_WritingVA;
                }
                case ProgressStatus.UpdatingSensorSetting:
                {
                    return Resources.ProgressStatus_WritingSensorSettings;
                }
                // Unlisted statuses give an empty string, which ProgressChanged treats as no
                // change to the description.
                default:
                {
                    return string.Empty;
                }
            }
        }
    }
}
