/*
 * Wraps one device for selection in a list, with a notifying selection flag and plain descriptive
 * properties. It validates the serial number through the string indexer, which is queried by
 * property name.
 */
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DeviceUiModel : UIModelBase
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (this._isSelected != value)
                {
                    this._isSelected = value;
                    this.InvokeRaisePropertyChanged("IsSelected");
                }
            }
        }

        public DeviceInfo Device { get; set; }

        public string ModelNumber { get; set; }

        public string SerialNumber { get; set; }

        public string IpAddress { get; set; }

        public string TanapaNumber { get; set; }

        public bool IsCLLCapable { get; set; }

        /// <summary>
        /// Only SerialNumber is validated; every other property name yields an empty string, which
        /// means no error.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "SerialNumber")
                {
                    return ValidateSerialNumber(SerialNumber);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns a resource error text, or an empty string when the value is valid. Null or empty
        /// fails first, then any length other than ten, so "12345" gets the invalid message, while
        /// any ten-character value passes whatever its characters.
        /// </summary>
        public string ValidateSerialNumber(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber))
            {
                return Resources.CPS2_Serial_Number_Empty_Error;
            }

            if (serialNumber.Length != 10)
            {
                return Resources.CPS2_Invalid_Serial_Number;
            }

            return string.Empty;
        }
    }
}
