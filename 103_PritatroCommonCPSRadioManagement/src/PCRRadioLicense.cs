/*
 * Extends the radio license model with region, system name, quantity and feature notice, each
 * stored in its own field. Every setter stores a value only when it differs from the current one.
 * It then raises a change notification under its own property name unless the model is loading, so
 * bulk loading raises none.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

/// <summary>
/// Radio Management UIModels Namespace
/// Reponsible for creating classes that constitute UIModels
/// </summary>
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PCRRadioLicense : RadioLicenseBase
    {
        #region Member Variables

        private RegionName? region;
        private string systemName;
        /// <summary>
        /// Kept as text exactly as given; nothing here parses or range-checks it.
        /// </summary>
        private string quantity;
        private string featureNotice;

        #endregion

        #region Public Interface

        public PCRRadioLicense()
        {
        }

        /// <summary>
        /// Uses nullable comparison: changing between null and a region counts as a change, while
        /// setting null over null does nothing.
        /// </summary>
        public RegionName? Region
        {
            get
            {
                return region;
            }
            set
            {
                if (region != value)
                {
                    region = value;

                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Region");
                    }
                }
            }
        }
        public string SystemName
        {
            get
            {
                return systemName;
            }
            set
            {
                if (value != systemName)
                {
                    systemName = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SystemName");
                    }
                }
            }
        }

        public string Quantity
        {
            get
            {
                return quantity;
            }
            set
            {
                if (value != quantity)
                {
                    quantity = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Quantity");
                    }
                }
            }
        }

        public string FeatureNotice
        {
            get
            {
                return featureNotice;
            }
            set
            {
                if (value != featureNotice)
                {
                    featureNotice = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("FeatureNotice");
                    }
                }
            }
        }

        #endregion
    }
}
