using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// This class will be use when it need to warning user and ask user to select the radios with warning.
    /// </summary>
    public class SelectRadiosContext:ContextBase
    {
        /// <summary>
        /// The given list is copied into a new collection, so later changes to the caller's list
        /// are not seen here. A null list throws ArgumentNullException. SelectedRadioPairs starts
        /// empty, and IsConfirmed starts false, meaning cancelled, until it is set.
        /// </summary>
        public SelectRadiosContext(IList<RadioPair> radioWithWarningReason, string message,bool canConfirmAnyway)
        {
            this.RadioPairs = new ObservableCollection<RadioPair>(radioWithWarningReason);

            this.SelectedRadioPairs = new ObservableCollection<RadioPair>();

            this.IsConfirmed = false;

            this.Message = message;

            this.CanConfirmAnyway = canConfirmAnyway;
        }

        /// <summary>
        /// The collection of radioPairs which need to be selected.
        /// </summary>
        public ObservableCollection<RadioPair> RadioPairs { get; set; }

        /// <summary>
        /// The collection of radioPairs which selected.
        /// </summary>
        public ObservableCollection<RadioPair> SelectedRadioPairs { get; set; }

        /// <summary>
        /// IsConfirmed is used to decide will program user confirmed or canceled current operation.
        /// When IsConfirmed = true means user confirmed to program radios.
        /// When IsConfirmed = false means user canceled the current oepration.
        /// </summary>
        public bool IsConfirmed { get; set; }

        /// <summary>
        /// canConfirmAnyway to indicate whether the confirm button visible or not.
        /// </summary>
        public bool CanConfirmAnyway { get; set; }

        /// <summary>
        /// The message which notify the user what is the select radio used for.
        /// </summary>
        private string _message;

        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                if (value != this._message)
                {
                    this._message = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
    }

    /// <summary>
    /// Define a type to store the information of radio and warning message.
    /// </summary>
    public class RadioPair : UIModelBase
    {
        /// <summary>
        /// The warning text goes straight into the field, so construction raises no Reason
        /// notification.
        /// </summary>
        public RadioPair(RadioBase radio, string warningInfo)
        {
            this.Radio = radio;
            this.reason = warningInfo;
        }

        /// <summary>
        /// To storage the radio which has some warnings need to notify user.
        /// </summary>
        public RadioBase Radio { get; }

        public string SerialNumber
        {
            get
            {
                // This reads through to Radio, so a null radio throws NullReferenceException when
                // the serial number is read.
                return this.Radio.SerialNumber;
            }
        }

        /// <summary>
        /// The warning message should notify user .
        /// </summary>
        private string reason;
        public string Reason
        {
            get
            {
                return this.reason;
            }
            set
            {
                if (this.reason != value)
                {
                    this.reason = value;
                    this.RaisePropertyChanged("Reason");
                }
            }
        }
    }

    /// <summary>
    /// Define a type to storage the result of validateRadio.
    /// </summary>
    public class ValidateRadioWarning_SelectConfiguration_Result
    {
        /// <summary>
        /// To storage the radios which have warning when validate offline radios.
        /// </summary>
        public List<RadioPair> RadiosWithWarning { get; private set; }

        /// <summary>
        /// To storage the radios which have DO NOT have warning when validate offline radios.
        /// </summary>
        public List<RadioBase> RadiosWithNoWarning { get; private set; }

        /// <summary>
        /// Both lists start empty, and their setters are private, so callers fill the existing
        /// lists in place.
        /// </summary>
        public ValidateRadioWarning_SelectConfiguration_Result()
        {
            this.RadiosWithWarning = new List<RadioPair>();

            this.RadiosWithNoWarning = new List<RadioBase>();
        }
    }
}
