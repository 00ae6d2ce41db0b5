namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// This class is used to present the model of a Radio License which it is the same as Radio Feature.
    /// It is the view-model of Radio Feature at UI tier, maps to RadioFeatureSummary.
    /// </summary>
    public class RadioLicenseBase : UIModelBase, ICopyable
    {
        #region Private Fields       
        private string radioAlias = string.Empty;

        private string serialNumber = string.Empty;

        private string modelNumber = string.Empty;

        private string featureName = string.Empty;

        private string featureStatus = string.Empty;

        private Guid? deviceUuid = null;

        private Guid radioLicenseUuid;

        private string firmwareVersion = string.Empty;

        private RadioFeatureSummary rawData = null;
        #endregion
        #region Public Properties       
        /// <summary>
        /// Gets or sets a value indicating whether this is a capacity max license.
        /// </summary>
        public bool CapacityMaxLicense
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the license UUID, so two licenses share an ID exactly when their
        /// RadioLicenseUuid values match.
        /// </summary>
        public override Guid? ID
        {
            get { return radioLicenseUuid; }
        }

        /// <summary>
        /// Gets or sets the row data.
        /// </summary>
        public RadioFeatureSummary RawData
        {
            get
            {
                return this.rawData;
            }

            set
            {
                // A non-null value equal to the current reference is skipped. Null is always
                // assigned. No change notification is raised either way.
                if ((value != null) && (this.rawData == value))
                {
                    return;
                }

                this.rawData = value;
            }
        }

        /// <summary>
        /// Gets or sets the radio alias.
        /// </summary>
        public string RadioAlias
        {
            get
            {
                return radioAlias;
            }
            set
            {
                // A null value always passes this check, so assigning null raises a notification
                // even when the alias is already null.
                if (value == null || radioAlias != value)
                {
                    radioAlias = value;
                    // While the model is loading, no notification is raised, so bindings do not
                    // refresh for each value set during the load.
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("RadioAlias");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                // Only a non-null equal value returns early. Assigning null always re-assigns the
                // field and notifies.
                if (value != null && this.serialNumber == value)
                {
                    return;
                }

                this.serialNumber = value;
                if (!this.IsLoading)
                {
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the feature name.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return this.featureName;
            }

            set
            {
                if (value != null && this.featureName == value)
                {
                    return;
                }

                this.featureName = value;
                if (!this.IsLoading)
                {
                    this.RaisePropertyChanged("FeatureName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the feature status.
        /// </summary>
        public string FeatureStatus
        {
            get
            {
                return this.featureStatus;
            }

            set
            {
                if (value != null && this.featureStatus == value)
                {
                    return;
                }

                this.featureStatus = value;
                if (!this.IsLoading)
                {
                    this.RaisePropertyChanged("FeatureStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the model number.
        /// </summary>
        public string ModelNumber
        {
            get
            {
                return this.modelNumber;
            }

            set
            {
                if (value != null && this.modelNumber == value)
                {
                    return;
                }
                this.modelNumber = value;

                if (!this.IsLoading)
                {
                    this.RaisePropertyChanged("ModelNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the device UUID.
        /// </summary>
        public Guid? DeviceUuid
        {
            get
            {
                return this.deviceUuid;
            }

            set
            {
                // Setting null always re-assigns and notifies. Only an equal value that is not
                // null is skipped.
                if (value.HasValue && this.deviceUuid == value)
                {
                    return;
                }
                this.deviceUuid = value;
                if (!this.IsLoading)
                {
                    this.RaisePropertyChanged("DeviceUuid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the radio license UUID.
        /// </summary>
        public Guid RadioLicenseUuid
        {
            get
            {
                return this.radioLicenseUuid;
            }

            set
            {
                // Guid is a value type, so an equal value is always skipped and no null case
                // applies.
                if (this.radioLicenseUuid == value)
                {
                    return;
                }
                this.radioLicenseUuid = value;
                if (!this.IsLoading)
                {
                    this.RaisePropertyChanged("RadioLicenseUuid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this.firmwareVersion;
            }
            set
            {
                // Unlike the other string setters here, null is compared like any other value, so
                // assigning null twice raises the notification only once.
                if (firmwareVersion != value)
                {
                    this.firmwareVersion = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("FirmwareVersion");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Get hash code of instance.
        /// </summary>
        /// <returns>hash code of instance</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies every public property from the source except Validator, so this instance keeps
        /// its own validator.
        /// </summary>
        public virtual void CopyFrom(UIModelBase uiModel)
        {
            Utility.CopyObjectPublicProperties(uiModel, this, "Validator");
        }
    }
}
