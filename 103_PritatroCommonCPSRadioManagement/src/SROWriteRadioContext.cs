/*
 * Holds the state of the write step of a software operation: the shown radio and its original,
 * candidate radios, PCR systems, the progress context and the last job error. Two running flags
 * derive IsFree. HasException is true only when nothing is running and an error summary is set.
 * Because both derived values depend on the flags, they are re-announced whenever either flag
 * changes. Setting IsClosed passes the value to boolValueChanged subscribers.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context for Software Recover Operation UI
    /// </summary>
    public class SROWriteRadioContext : ContextBase
    {
        /// <summary>
        /// Signature for boolValueChanged, which carries the new IsClosed value.
        /// </summary>
        public delegate void BoolValueEventHandler(bool value);

        /// <summary>
        /// Handle Radio changed event
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event BoolValueEventHandler boolValueChanged;

        /// <summary>
        /// Both collections start empty and no error is set; ProgressContext stays null until it is
        /// assigned.
        /// </summary>
        public SROWriteRadioContext()
        {
            ExceptionMessage = string.Empty;
            pcrSystems = new ObservableCollection<PCRSystem>();
            uiRadios = new ObservableCollection<RadioBase>();
            jobErrorSummary = null;
        }

        public RadioBase UIRadio
        {
            get => uiRadio;
            set
            {
                if (value != uiRadio)
                {
                    uiRadio = value;
                    RaisePropertyChanged(nameof(UIRadio));
                }
            }
        }


        /// <summary>
        /// Plain property with no change notice, unlike UIRadio.
        /// </summary>
        public RadioBase OriginalRadio { get; set; }

        /// <summary>
        /// Replacing the summary announces the two derived error texts, not JobErrorSummary itself.
        /// </summary>
        public JobBase JobErrorSummary
        {
            get => jobErrorSummary;
            set
            {
                if (value != jobErrorSummary)
                {
                    jobErrorSummary = value;
                    RaisePropertyChanged(nameof(JobErrorInfo));
                    RaisePropertyChanged(nameof(JobErrorDescription));
                }
            }
        }

        /// <summary>
        /// Formats the summary's ErrorCode into the error-id text, or gives empty text when there
        /// is no summary.
        /// </summary>
        public string JobErrorInfo => jobErrorSummary != null
            ? string.Format(CultureInfo.CurrentCulture, Resources.RMC_SRO_GeneralError_ErrorID, JobErrorSummary.ErrorCode)
            : string.Empty;

        public string JobErrorDescription
        {
            get
            {
                // A non-empty Reason from the summary replaces the generic description. Reading
                // this also clears ProgressContext.ProgressDescription, so ProgressContext must be
                // set whenever a summary exists and this text is read.
                if (jobErrorSummary != null)
                {
                    string description = Resources.RMC_Confirmation_SROGeneralErrorDescription;
                    if (!string.IsNullOrEmpty(jobErrorSummary.Reason)) {
                        description = jobErrorSummary.Reason;
                    }
                    progressContext.ProgressDescription = string.Empty;
                    return description;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public ObservableCollection<RadioBase> UIRadios
        {
            get => uiRadios;
            set
            {
                if (value != uiRadios)
                {
                    uiRadios = value;
                    RaisePropertyChanged(nameof(UIRadios));
                }
            }
        }

        public SROProgressContext ProgressContext
        {
            get => progressContext;
            set
            {
                if (value != progressContext)
                {
                    progressContext = value;
                    RaisePropertyChanged(nameof(ProgressContext));
                }
            }
        }

        /// <summary>
        /// Example: with an error summary set, HasException is false while either the read or the
        /// write runs, and turns true once both flags are false.
        /// </summary>
        public bool HasException => IsFree && jobErrorSummary != null;
        public bool IsFree => !isReadIDsRunning && !isWriteRadioRunning;

        public bool IsReadIDsRunning
        {
            get => isReadIDsRunning;
            set
            {
                if (value != isReadIDsRunning)
                {
                    isReadIDsRunning = value;
                    RaisePropertyChanged(nameof(IsReadIDsRunning));
                    RaisePropertyChanged(nameof(IsFree));
                    RaisePropertyChanged(nameof(HasException));
                }
            }
        }

        public bool IsWriteRadioRunning
        {
            get => isWriteRadioRunning;
            set
            {
                if (value != isWriteRadioRunning)
                {
                    isWriteRadioRunning = value;
                    RaisePropertyChanged(nameof(IsWriteRadioRunning));
                    RaisePropertyChanged(nameof(IsFree));
                    RaisePropertyChanged(nameof(HasException));
                }
            }
        }

        public ObservableCollection<PCRSystem> PCRSystem
        {
            get => pcrSystems;
            set
            {
                if (value != pcrSystems)
                {
                    pcrSystems = value;
                    RaisePropertyChanged(nameof(PCRSystem));
                }
            }
        }

        /// <summary>
        /// Assigning raises boolValueChanged every time, even when the value is unchanged, and
        /// raises no property change notice.
        /// </summary>
        public bool IsClosed
        {
            get => isClosed;
            set
            {
                isClosed = value;
                boolValueChanged?.Invoke(value);
            }
        }
 
		public bool IsApplyConfiguration { get; set; }

        public bool IsCombineRadioIdentity { get; set; }

        private RadioBase uiRadio;
        private ObservableCollection<PCRSystem> pcrSystems;
        private ObservableCollection<RadioBase> uiRadios;
        private SROProgressContext progressContext;
        private JobBase jobErrorSummary;
        private bool isReadIDsRunning;
        private bool isWriteRadioRunning;
		private bool isClosed;
    }
}
