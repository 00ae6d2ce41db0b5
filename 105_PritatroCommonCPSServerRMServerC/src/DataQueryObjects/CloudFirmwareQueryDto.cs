using System.Collections.Generic;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects
{
    /// <summary>
    ///Cloud Firmware QueryDto class
    /// </summary>
    [System.Serializable]
    public class CloudFirmwareQueryDto
    {
        /// <summary>
        /// Gets or sets the Package version.
        /// </summary>
        /// <value>
        /// The package version.
        /// </value>
        public string PackageVersion { get; set; }

        /// <summary>
        /// Gets or sets the Target model.
        /// </summary>
        /// <value>
        /// The Target model.
        /// </value>
        public string TargetModel { get; set; }

        /// <summary>
        /// This variable determines whether packages having same base_pkg_id has to be excluded or not.
        /// </summary>
        /// <value>
        /// DifferentialPackages.
        /// </value>
        public bool ExcludeDifferentialPackages { get; set; }

        /// <summary>
        /// This variable determines whether packages having same pkg_version has to be included or not.
        /// </summary>
        /// <value>
        /// Include same pkg_version.
        /// </value>
        public bool IncludeEqualPackageVersion { get; set; }


        /// <summary>
        /// if true, then just only return    EqualPackageVersion 
        /// </summary>
        /// <value>
        /// Get the result which is equal to the current pkg-version
        /// </value>
        public bool GetOnlyEqualPackageVersion { get; set; }

        /// <summary>
        /// It represents that the new version pkg_version == old version pkg_version,but new bp_version > old bp_version
        /// </summary>
        /// <value>
        /// if true then include this version
        /// </value>
        public bool IncludeBPUpdateVersion { get; set; }

        /// <summary>
        /// If true , then return the pkg which has the same base with the current one
        /// </summary>
        /// <value>
        /// Searching return the pkg has the same base
        /// </value>
        public bool FilterByEqualBaseVersion { get; set; } = true;

        /// <summary>
        /// This variable determines the pkg serial number which has been downloaded/updated and the mapped result will be the pkg huffpatch version.
        /// </summary>
        /// <value>
        /// SerialNumber.
        /// </value>
        public IEnumerable<string> SelectedSerialNumbers { get; set; }
    }
}
