using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Capacity plus EID 
    /// </summary>
    public class EIDDetail : UIModelBase
    {
        private bool isSelected;
        private int registrationQuantity;

        /// <summary>
        /// IsSelected will determine for the selected license for registration
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Notifies only on a real change and only when not loading.
                if( isSelected != value )
                {
                    isSelected = value;
                    if( false == IsLoading )
                    {
                        RaisePropertyChanged("IsSelected");
                    }
                }
            }
        }

        public string ActivationID { get; set; }

        public int AvailableCount { get; set; }

        public string EntitlementID { get; set; }

        public int PurchasedCount { get; set; }

        public int AlreadyActivatedCount { get; set; }

        public byte[] CapabilityResponse { get; set; }

        /// <summary>
        /// Gets/Set whether this license can be registered more than one time
        /// </summary>
        public bool SingleRegistration { get; set; }

        public bool CapacityMaxLicense { get; set; }
        /// <summary>
        /// Single-registration licenses are limited to 1. Zero and negative values pass through
        /// unchanged.
        /// </summary>
        public int RegistrationQuantity
        {
            get
            {
                return registrationQuantity;
            }
            set
            {
                // The equality check uses the requested value, so asking for 5 when the quantity
                // is already clamped to 1 still runs the setter and raises a notification.
                if( registrationQuantity == value )
                {
                    return;
                }

                // Make sure the registration quantity is 1 if it is the single license
                if( SingleRegistration && value > 1 )
                {
                    registrationQuantity = 1;
                }
                else
                {
                    registrationQuantity = value;
                }

                if( false == IsLoading )
                {
                    RaisePropertyChanged("RegistrationQuantity");
                }
            }
        }

        /// <summary>
        /// Gets whether this license is editable.  If there are license available 
        /// to be activated, return true
        /// </summary>
        public bool IsEditable
        {
            // Editable only while at least one activation remains available.
            get
            {
                if( AvailableCount > 0 )
                {
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// To save the license submission result from ELMS
    /// </summary>
    public class LicenseSubmissionResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LicenseSubmissionResult()
        {
            // Every string starts as empty, and Status starts as null, meaning no result yet.
            SerialNumber = string.Empty;
            RadioAlias = string.Empty;
            Status = null;
            // Records the moment the result object is created, in UTC.
            TimeStamp = DateTime.UtcNow;
            ErrorInfo = string.Empty;
        }

        /// <summary>
        /// Getter/Setter for radio SN
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Getter/Setter for radio alias
        /// </summary>
        public string RadioAlias { get; set; }

        /// <summary>
        ///  Getter/Setter for the submission status
        /// </summary>
        public Boolean? Status { get; set; }

        /// <summary>
        /// Getter/Setter for time stamp
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Getter/Setter for error string
        /// </summary>
        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// Capacity plus EID 
    /// </summary>
    public class PCREIDDetail : EIDDetail
    {
        public string FeatureNameTag { get; set; }
        public int FeatureCode { get; set; }
        public string FeatureDisplayName { get; set; }
        public RegionName? Region { get; set; }
        public string FeatureNotice { get; set; }
    }
}
