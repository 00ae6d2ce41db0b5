namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.ResourceRepository;
    using System.Collections.ObjectModel;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// It contains the model data for CPS RegisteredDevices view
    /// </summary>
    public class CpsViewRegisteredDevicesContext : CpsRegisterRadioLicenseContext
    {
        private string _captionFeatureName;
        private int _selectedCount;

        /// <summary>
        /// Gets or sets the caption feature name
        /// </summary>
        public string CaptionFeatureName
        {
            get
            {
                return _captionFeatureName;
            }
            set
            {
                if (value != _captionFeatureName)
                {
                    _captionFeatureName = value;
                    RaisePropertyChanged("CaptionFeatureName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the registered serial number list
        /// </summary>
        public ObservableCollectionFast<CpsDeviceLicenseStatus> RegisteredSerialNumbers
        {
            get
            {
                return _licenseStatusList;
            }
            set
            {
                // Compared by reference, so a new collection with the same items still raises a
                // change, while editing the current collection does not.
                if (!ReferenceEquals(value, _licenseStatusList))
                {
                    _licenseStatusList = value;
                    RaisePropertyChanged("RegisteredSerialNumbers");
                }
            }
        }

        /// <summary>
        /// Gets or sets the count that is selected from view
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1044:Properties should not be write only", Justification = "The attribute is set by the view.")]
        public int SelectedCount
        {
            get
            {
                return _selectedCount;
            }
            set
            {
                if (value != _selectedCount)
                {
                    _selectedCount = value;
                    RaisePropertyChanged("SelectedCount");
                }
            }
        }

        /// <summary>
        /// Update the Context variables when user click  the Query button.
        /// </summary>
        /// <param name="eidDetailList">The EID list updated according to the serial numbers selected.</param>
        /// <param name="errorMessage">The error message update on the indicator bar.</param>
        public override void UpdateContextAfterQueryEid(ObservableCollection<EIDDetail> eidDetailList, string errorMessage)
        {
            EidDetails?.Clear();
            SelectedCount = 0;

            base.UpdateContextAfterQueryEid(eidDetailList, errorMessage);

            // The first feature, when the query found any, is preselected, so the count starts at
            // one; a refused query leaves the list empty and shows its error message.
            if (EIDDetails.Any())
            {
                EIDDetails[0].IsSelected = true;
                SelectedCount = 1;
            }
        }

        /// <summary>
        /// This method is to get the selected feature according to the IsSelected of  EIDDetail list in context object.
        /// </summary>
        /// <returns> The Selected EIDDetail List.</returns>
        public List<EIDDetail> GetSelectedFeature()
        {
            return (from eid in this.EidDetails where eid.IsSelected select eid).ToList();
        }
    }
}
