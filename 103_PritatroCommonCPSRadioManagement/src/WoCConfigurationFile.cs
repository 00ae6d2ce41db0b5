using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Provide Woc Configuration File instance as the object bind by UI.
    /// </summary>
    public class WoCConfigurationFile : PackageBase
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public WoCConfigurationFile()
            : base(new PackageSummary())
        {
            // Do nothing now.
        }

        /// <summary>
        /// Constructor with DB entity.
        /// </summary>
        /// <param name="summary">
        /// DB entity.
        /// </param>
        public WoCConfigurationFile(PackageSummary summary)
            : base(summary)
        {
            // Do nothing now.
        }

        /// <summary>
        /// Get and set the configuration file size.
        /// </summary>
        public long Size
        {
            get
            {
                if (SummaryEntity.FileSize == null)
                {
                    return 0;
                }
                // Same rounding up to whole kilobytes as CA certificates: 1 to 1024 bytes shows as
                // 1.
                return (SummaryEntity.FileSize.Value + 1023) / 1024;
            }

            set
            {
                // Stores the smallest byte count that rounds back to the given kilobytes, e.g. 1
                // becomes 1 byte.
                SummaryEntity.FileSize = value * 1024 - 1023;
            }
        }

        /// <summary>
        /// The value of WoC configuration file version
        /// </summary>
        public string Version
        {
            get
            {
                string woCVersion = string.Empty;
                // Only a WoC configuration summary carries a version; other summaries and null or
                // empty versions read as an empty string.
                if (SummaryEntity is WoCConfigFileSummary)
                {
                    WoCConfigFileSummary woCConfigFileSummary = SummaryEntity as WoCConfigFileSummary;
                    if (!string.IsNullOrEmpty(woCConfigFileSummary.Version))
                    {
                        woCVersion = woCConfigFileSummary.Version;
                    }
                }
                return woCVersion;
            }

            set
            {
                // The setter only rejects null and never stores the value, so the shown version
                // always comes from the summary.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }
            }
        }
    }
}
