using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    /// <summary>
    /// The product families and codeplug versions a constraint applies to, read from its
    /// [ProductCPVersion]: Version "X" or "X-" is from X on, "-X" is below X, "X-Y" is from X to
    /// below Y, and an empty one is every version. Product None is every family.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProductCPVersionSection
    {
        public ProductCPVersionSection(ProductFamily product, string version)
        {
            Product = product;
            if (string.IsNullOrWhiteSpace(version))
            {
                return;
            }

            string text = version.Trim();
            int dash = text.IndexOf('-');
            if (dash < 0)
            {
                StartVersion = new BLVersion(text);
                return;
            }

            string start = text.Substring(0, dash);
            string end = text.Substring(dash + 1);
            if (start.Length > 0)
            {
                StartVersion = new BLVersion(start);
            }

            if (end.Length > 0)
            {
                EndVersion = new BLVersion(end);
            }
        }

        [DataMember]
        public ProductFamily Product { get; set; }

        /// <summary>
        /// First version the constraint applies to; null when the range has no lower bound.
        /// </summary>
        [DataMember]
        public BLVersion StartVersion { get; set; }

        /// <summary>
        /// First version the constraint no longer applies to; null when the range has no upper
        /// bound.
        /// </summary>
        [DataMember]
        public BLVersion EndVersion { get; set; }

        /// <summary>
        /// True when the section limits the codeplug version, not only the product.
        /// </summary>
        public bool IsCPVersionSensitive
        {
            get { return StartVersion != null || EndVersion != null; }
        }

        /// <summary>
        /// True when productLine is one of the section's families and cpVersion lies in its range.
        /// </summary>
        public bool IsMatch(ProductFamily productLine, BLVersion cpVersion)
        {
            bool productMatch = Product == ProductFamily.None || Product == productLine ||
                (productLine != ProductFamily.None && (Product & productLine) == productLine);
            if (!productMatch)
            {
                return false;
            }

            BLVersion version = cpVersion ?? BLVersion.DefaultBLVersion;
            return (StartVersion == null || version >= StartVersion) &&
                (EndVersion == null || version < EndVersion);
        }
    }

    /// <summary>
    /// The release a constraint belongs to; of several constraints for one node, the one of the
    /// latest release not above the current release is kept.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReleaseVersionSection
    {
        public ReleaseVersionSection(string releaseVersion)
        {
            ReleaseVersion = releaseVersion;
        }

        [DataMember]
        public string ReleaseVersion { get; set; }
    }
}
