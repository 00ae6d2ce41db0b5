/*
 * Carries the state of a progress display: title, description, current rate against a fixed
 * maximum, cancel and visibility flags, and a CancellationTokenSource. Each real change to Rate
 * first calls the RateValueChanaged handlers with the new value and then RaisePropertyChanged, so
 * delegate listeners see the update before property listeners. Title and Description also notify.
 * The flags, IsCancelled and CancellationToken are plain storage that raise nothing. No setter
 * here looks at IsLoading.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ProgressContext : ContextBase
    {
        /// <summary>
        /// The handler takes a bare double instead of sender and EventArgs, which is why the design
        /// rule on event handler signatures is suppressed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event RateValueEventHandler RateValueChanaged;

        private string description;
        private double rate;
        private string title;
        private CancellationTokenSource cancellationToken;
        /// <summary>
        /// All three flags start true: cancel offered, bar shown, percentage shown.
        /// </summary>
        private bool isSupportCancel = true;
        private bool isShowProgressBar = true;
        private bool isPercentVisible = true;

        public ProgressContext()
        {
            // Without an argument Maximum is 100; nothing in this class checks Rate against it.
            Maximum = 100;
        }

        public ProgressContext(int maximuum)
        {
            // The value is stored as given, so zero or a negative maximum is accepted, and Maximum
            // cannot change afterwards.
            Maximum = maximuum;
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (value != description)
                {
                    description = value;
                    this.RaisePropertyChanged(@"Description");
                }
            }
        }

        public bool IsCancelled { get; set; }

        public double Rate
        {
            get
            {
                return rate;
            }

            set
            {
                // Setting the current value again, for example 40 after 40, invokes neither the
                // event nor the notification.
                if (value != rate)
                {
                    rate = value;
                    this.RateValueChanaged?.Invoke(value);

                    this.RaisePropertyChanged(@"Rate");
                }
            }
        }

        public int Maximum { get; }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                if (value != title)
                {
                    title = value;
                    this.RaisePropertyChanged(@"Title");
                }
            }
        }

        public bool IsSupportCancel
        {
            get
            {
                return isSupportCancel;
            }

            set
            {
                if (value != isSupportCancel)
                {
                    isSupportCancel = value;
                }
            }
        }

        public bool IsShowProgressBar
        {
            get
            {
                return isShowProgressBar;
            }

            set
            {
                if (value != isShowProgressBar)
                {
                    isShowProgressBar = value;
                }
            }
        }

        public bool PercentVisible
        {
            get
            {
                return isPercentVisible;
            }

            set
            {
                if (value != isPercentVisible)
                {
                    isPercentVisible = value;
                }
            }
        }

        public CancellationTokenSource CancellationToken
        {
            get
            {
                return cancellationToken;
            }

            set
            {
                if (value != cancellationToken)
                {
                    cancellationToken = value;
                }
            }
        }

        public delegate void RateValueEventHandler(double value);
    }
}
