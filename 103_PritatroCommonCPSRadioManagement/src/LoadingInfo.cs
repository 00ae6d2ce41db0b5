/*
 * Holds the text and progress shown while the application starts. Both constructors build Version
 * as the localized version label followed by the product version, or an empty string when none is
 * given; the one-argument form starts Status with the resource's start-up text. Each setter
 * ignores an unchanged value and raises its change notice only when IsLoading is false.
 * ProductName stays null until assigned.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;
    using Pritatro.CommonCPS.ResourceRepository;
    using System.Globalization;
    public class LoadingInfo : UIModelBase
    {
        private string _status;
        private int _progress;
        private string _productName;
        private string _version;

        public LoadingInfo(string productVersion)
        {
            _status = Resources.RMC_Loading_StartAppliction;
            // For a product version of 2.1 this gives the label, a space, then 2.1, formatted with
            // the current UI culture.
            _version = string.IsNullOrEmpty(productVersion) ? string.Empty : string.Format(CultureInfo.CurrentUICulture, "{0} {1}", Resources.RMC_SplashVersion, productVersion);
        }

        /// <summary>
        /// Lets the caller supply the first status text in place of the default start-up message.
        /// </summary>
        public LoadingInfo(string status, string productVersion)
        {
            _status = status;
            _version = string.IsNullOrEmpty(productVersion) ? string.Empty : string.Format(CultureInfo.CurrentUICulture, "{0} {1}", Resources.RMC_SplashVersion, productVersion);
        }

        #region Properties
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Returning early on an equal value avoids a redundant notice to bound views.
                if (value == _status)
                {
                    return;
                }
                _status = value;

                if (!IsLoading)
                {
                    RaisePropertyChanged("Status");
                }
            }
        }

        public int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                if (value == _progress)
                {
                    return;
                }
                _progress = value;

                // Progress is a plain int with no range check, so any value is stored.
                if (!IsLoading)
                {
                    RaisePropertyChanged("Progress");
                }
            }
        }

        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                if (value == _productName)
                {
                    return;
                }
                _productName = value;

                if (!IsLoading)
                {
                    RaisePropertyChanged("ProductName");
                }
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                if (value == _version)
                {
                    return;
                }
                _version = value;

                if (!IsLoading)
                {
                    RaisePropertyChanged("Version");
                }
            }
        }
        #endregion
    }
}
