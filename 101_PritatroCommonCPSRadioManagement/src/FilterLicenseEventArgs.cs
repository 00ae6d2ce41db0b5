using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Event args of filter license event.
    /// </summary>
    public class FilterLicenseEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLicenseEventArgs" /> class.
        /// </summary>
        public FilterLicenseEventArgs(List<RadioEntitledLicense> originalLicenseList)   
        {
           // Only the original list is set here; LicenseList stays null until a handler assigns
           // the filtered result, so readers must allow for null when no handler filtered.
           OriginalLicenseList = originalLicenseList; 
        }

        /// <summary>
        /// Filtered license.
        /// </summary>
        public List<RadioEntitledLicense> LicenseList { get; set; }

        /// <summary>
        /// Gets or sets original license entitled for the service centre.
        /// </summary>
        public List<RadioEntitledLicense> OriginalLicenseList { get; set; }
    }
}
