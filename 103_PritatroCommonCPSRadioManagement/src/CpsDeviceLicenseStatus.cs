/*
 * Models one row of a device license status list: serial number, feature name, registration status
 * and a notice. Each property raises its change notification only when the new value differs.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CpsDeviceLicenseStatus : UIModelBase
    {
        private string _serialNumber;
        private string _featureName;
        private string _registrationStatus;
        private string _notice;

        public CpsDeviceLicenseStatus()
        {
            // Chained assignment sets all four fields to the same empty string, so no property
            // starts as null.
            _serialNumber = _featureName = _registrationStatus = _notice = string.Empty;
        }

        /// <summary>
        /// The notice parameter comes before status. Both are written straight to the fields, so
        /// constructing a row raises no notifications.
        /// </summary>
        public CpsDeviceLicenseStatus(string serialNumber, string featureName, string notice, string status)
        {
            _serialNumber = serialNumber;
            _featureName = featureName;
            _notice = notice;
            _registrationStatus = status;
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    RaisePropertyChanged("SerialNumber");
                }
            }
        }
        public string Notice
        {
            get { return _notice; }
            set
            {
                if (_notice != value)
                {
                    _notice = value;
                    RaisePropertyChanged("Notice");
                }
            }
        }
        public string FeatureName
        {
            get { return _featureName; }
            set
            {
                if (_featureName != value)
                {
                    _featureName = value;
                    RaisePropertyChanged("FeatureName");
                }
            }
        }
        /// <summary>
        /// Exposes the _registrationStatus field, and raises its notification under the name
        /// "Status".
        /// </summary>
        public string Status
        {
            get { return _registrationStatus; }
            set
            {
                if (_registrationStatus != value)
                {
                    _registrationStatus = value;
                    RaisePropertyChanged("Status");
                }
            }
        }
    }
}
