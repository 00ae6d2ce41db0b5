namespace Pritatro.CommonCPS.RadioManagement.Infrastructure.Services.RMCExportToCPS
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

/// <summary>
    /// QueryUpdateRadioEventArgs
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueryUpdateRadioEventArgs : EventArgs
    {
        /// <summary>
        /// devices
        /// </summary>
        [DataMember]
        private ObservableCollection<PCRRadio> devices;

        /// <summary>
        /// isOwnerSystemIDSupported
        /// </summary>
        [DataMember]
        private ObservableCollection<bool> isOwnerSystemIDSupported;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryUpdateRadioEventArgs"/> class.
        /// </summary>
        /// <param name="devices">List of Devices</param>
        /// <param name="isOwnerSystemIDSupported">List of  isOwnerSystemIDSupported</param>
        public QueryUpdateRadioEventArgs(
            ObservableCollection<PCRRadio> devices,
            ObservableCollection<bool> isOwnerSystemIDSupported)
        {
            // Both collections are stored by reference. DataMember on the private fields means
            // serialization goes through the fields, not the properties.
            this.devices = devices;
            this.isOwnerSystemIDSupported = isOwnerSystemIDSupported;
        }

        /// <summary>
        /// Gets or sets Devices
        /// </summary>
        public ObservableCollection<PCRRadio> Devices
        {
            // The two collections are not checked against each other, so keeping their counts
            // aligned is up to the caller.
            get { return this.devices; }
            set { this.devices = value; }
        }

        /// <summary>
        /// Gets or sets IsOwnerSystemIDSupported
        /// </summary>
        public ObservableCollection<bool> IsOwnerSystemIDSupported
        {
            get { return this.isOwnerSystemIDSupported; }
            set { this.isOwnerSystemIDSupported = value; }
        }
    }
}
