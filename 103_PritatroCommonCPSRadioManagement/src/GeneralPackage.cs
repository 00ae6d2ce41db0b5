/*
 * Presents a package summary for editing, with Description, Version and the manifest fields read
 * from and written to the summary when it is a GeneralPackageSummary. Setters turn null into
 * empty, and Size converts the summary's byte count to whole units of Constants.KByte, rounded up.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class GeneralPackage : PackageBase
    {
        /// <summary>
        /// Starts from an empty summary, so the cast in every property succeeds.
        /// </summary>
        public GeneralPackage()
           : base(new GeneralPackageSummary())
        {
        }

        public GeneralPackage(PackageSummary summary)
            : base(summary)
        {
        }

        /// <summary>
        /// Staged and Reboot live only on this object, not in the summary, and raise no change
        /// notice.
        /// </summary>
        public bool Staged 
        {
            get;
            set;
        }

        public bool Reboot
        {
            get;
            set;
        }

        public string Description
        {
            get
            {
                string description = string.Empty;
                // Any other summary type makes the cast null, and Description then reads as empty.
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                if (pkg != null)
                {
                    description = pkg.PackageDescription;
                }

                return description;
            }

            set
            {
                value = value == null ? string.Empty : value;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                pkg.PackageDescription = value;
            }
        }

        public string ManifestRoot
        {
            get
            {
                string manifestRoot = string.Empty;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                if(!string.IsNullOrEmpty(pkg.ManifestRoot))
                {
                    manifestRoot = pkg.ManifestRoot;
                }

                return manifestRoot;
            }

            set
            {
                value = value == null ? string.Empty : value;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                pkg.ManifestRoot = value;
            }
        }

        public string ManifestVersion
        {
            get
            {
                string manifestVersion = string.Empty;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                if (!string.IsNullOrEmpty(pkg.ManifestVersion))
                {
                    manifestVersion = pkg.ManifestVersion;
                }

                return manifestVersion;
            }

            set
            {
                value = value == null ? string.Empty : value;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                pkg.ManifestVersion = value;
            }
        }

        public string Version
        {
            get
            {
                string version = string.Empty;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                if (pkg != null)
                {
                    version = pkg.PackageVersion;
                }

                return version;
            }

            set
            {
                value = value == null ? string.Empty : value;
                GeneralPackageSummary pkg = SummaryEntity as GeneralPackageSummary;
                pkg.PackageVersion = value;
            }
        }

        public long Size
        {
            get
            {
                if (SummaryEntity.FileSize == null)
                {
                    return 0;
                }

                // Rounds up to whole units: with K standing for Constants.KByte, a stored size of
                // K + 1 bytes reads as 2, and exactly K reads as 1.
                return (SummaryEntity.FileSize.Value + Constants.KByte - 1) / Constants.KByte;
            }

            set
            {
                // Stores the smallest byte count that rounds up to value, (value - 1) * K + 1, so
                // reading it back returns value: value 3 stores 2K + 1, which reads as 3.
                SummaryEntity.FileSize = (value * Constants.KByte) - (Constants.KByte - 1);
            }
        }

        private string vValue;
        /// <summary>
        /// Held only here; every set raises VValue, even for an equal value.
        /// </summary>
        public string VValue
        {
            get { return vValue; }
            set
            {
                vValue = value;
                RaisePropertyChanged("VValue");
            }
        }
    }
}
