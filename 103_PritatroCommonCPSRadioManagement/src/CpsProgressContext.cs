/*
 * Holds the observable state of one progress dialog on top of the inherited progress context, and
 * drives it through a start, step and finish cycle. Start resets the rate, flags and completion
 * text; CompleteCurrent fills the bar and sets the messages for one step; CompleteAll also clears
 * the description, stops the running flag and raises ProgressCompleted before it marks the context
 * completed. Each property setter raises a change notification only when the stored value differs,
 * so assigning the same value again stays silent.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CpsProgressContext : ProgressContext
    {
        private const string Blank = "";

        /// <summary>
        /// Handlers receive the flag that CompleteAll computes, or true when CloseDialog raises the
        /// event.
        /// </summary>
        public delegate void ProgressCompletedEventHandler(bool autoClose);
        public event ProgressCompletedEventHandler ProgressCompleted;

        private bool _isIndeterminate;
        private bool _isProgressRunning;
        private bool _isCompleted;
        private bool _isAutoClose;
        private bool _showHideOption;
        private bool _hideDialogChecked;
        private string _progressDescription;
        private string _completedMessage;
        private string _notificationMessage;

        /// <summary>
        /// The backing field starts false, so passing true stores it through the setter and raises
        /// a ShowHideOption notification during construction.
        /// </summary>
        public CpsProgressContext(bool showHideOption = true) => ShowHideOption = showHideOption;

        public CpsProgressContext(int maximum, bool showHideOption = true) : base(maximum) => ShowHideOption = showHideOption;

        public bool IsIndeterminate
        {
            get { return _isIndeterminate; }
            set
            {
                if (_isIndeterminate != value)
                {
                    _isIndeterminate = value;
                    RaisePropertyChanged("IsIndeterminate");
                }
            }
        }

        public bool IsCompleted
        {
            get
            {
                return _isCompleted;
            }
            set
            {
                if (_isCompleted != value)
                {
                    _isCompleted = value;
                    RaisePropertyChanged("IsCompleted");
                }
            }
        }

        public string ProgressDescription
        {
            get
            {
                return _progressDescription;
            }

            set
            {
                if (value != _progressDescription)
                {
                    _progressDescription = value;
                    RaisePropertyChanged("ProgressDescription");
                }
            }
        }

        public string CompletedMessage
        {
            get
            {
                return _completedMessage;
            }

            set
            {
                if (value != _completedMessage)
                {
                    _completedMessage = value;
                    RaisePropertyChanged("CompletedMessage");
                }
            }
        }

        public string NotificationMessage
        {
            get
            {
                return _notificationMessage;
            }
            set
            {
                if (value != _notificationMessage)
                {
                    _notificationMessage = value;
                    RaisePropertyChanged("NotificationMessage");
                }
            }
        }

        public bool IsProgressRunning
        {
            get
            {
                return _isProgressRunning;
            }
            set
            {
                if (_isProgressRunning != value)
                {
                    _isProgressRunning = value;
                    RaisePropertyChanged("IsProgressRunning");
                }
            }
        }

        public bool IsAutoClose
        {
            get
            {
                return _isAutoClose;
            }
            set
            {
                if (_isAutoClose != value)
                {
                    _isAutoClose = value;
                    RaisePropertyChanged("IsAutoClose");
                }
            }
        }

        public bool ShowHideOption
        {
            get
            {
                return _showHideOption;
            }
            set
            {
                if (_showHideOption != value)
                {
                    _showHideOption = value;
                    RaisePropertyChanged("ShowHideOption");
                }
            }
        }

        /// <summary>
        /// Not a notifying property; when CompleteAll gets no explicit choice, it passes this value
        /// to DialogVisibility to decide the flag sent with ProgressCompleted.
        /// </summary>
        public UserOperationType Operation { get; set; }

        public bool HideDialogChecked
        {
            get
            {
                return _hideDialogChecked;
            }
            set
            {
                if (_hideDialogChecked != value)
                {
                    _hideDialogChecked = value;
                    RaisePropertyChanged("HideDialogChecked");
                }
            }
        }

        /// <summary>
        /// Copies the display settings of another context onto this one through the notifying
        /// setters. Rate, Maximum, completion state, completed message, auto-close flag and
        /// Operation keep their current values. The argument must not be null.
        /// </summary>
        public void Update(CpsProgressContext other)
        {
            Title = other.Title;
            IsSupportCancel = other.IsSupportCancel;

            IsIndeterminate = other.IsIndeterminate;
            ProgressDescription = other.ProgressDescription;
            NotificationMessage = other.NotificationMessage;
            ShowHideOption = other.ShowHideOption;
            HideDialogChecked = other.HideDialogChecked;
        }

        /// <summary>
        /// Call before work begins: the rate drops to zero and the completed message becomes an
        /// empty string, while ProgressDescription and NotificationMessage keep their previous
        /// text.
        /// </summary>
        public void Start()
        {
            ProgressRateChanged(0);
            IsProgressRunning = true;
            IsCompleted = false;
            CompletedMessage = Blank;
            HideDialogChecked = false;
        }

        /// <summary>
        /// Fills the bar to Maximum for the current step. An omitted message is stored as null and
        /// replaces any earlier text rather than keeping it.
        /// </summary>
        public void CompleteCurrent(string completedMessage = null, string notificationMessage = null)
        {
            ProgressRateChanged(Maximum);
            CompletedMessage = completedMessage;
            NotificationMessage = notificationMessage;
        }

        public void CompleteAll(string completedMessage = null, string notificationMessage = null, bool? isAutoClose = null)
        {
            CompleteCurrent(completedMessage, notificationMessage);
            ProgressDescription = Blank;
            IsProgressRunning = false;

            // With isAutoClose null, the flag is the inverse of the stored visibility setting for
            // Operation: a setting of true yields false. An explicit true or false overrides the
            // setting.
            ProgressCompleted?.Invoke(isAutoClose ?? !DialogVisibility.GetDialogVisibilitySetting(this.Operation));
            // Set after the event, so handlers still see IsCompleted as false while they run.
            IsCompleted = true;
        }

        /// <summary>
        /// Raises the completion event with true and leaves the rate, messages and flags unchanged.
        /// </summary>
        public void CloseDialog()
        {
            ProgressCompleted?.Invoke(true);
        }

        /// <summary>
        /// Writes the inherited Rate; Start and CompleteCurrent use it to move the bar to zero and
        /// to Maximum.
        /// </summary>
        public void ProgressRateChanged(int rate)
        {
            Rate = rate;
        }

        public void ProgressDescriptionChanged(string newDescription)
        {
            ProgressDescription = newDescription;
        }

        /// <summary>
        /// Builds a multi-line text of the main fields, with CRLF line breaks and invariant culture
        /// formatting.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "Title: {0}\r\nOperation: {1}\r\nProgressDescription: {2}\r\nCompletedMessage: \r\n{3}NotificationMessage: {4}\r\nIsIndeterminate: {5}\r\nShowHideOption: {6}\r\nMaximum: {7}\r\nIsCompleted: {8}",
                new object[] { Title, Operation, ProgressDescription, CompletedMessage, NotificationMessage, IsIndeterminate, ShowHideOption, Maximum, IsCompleted });
        }
    }
}
