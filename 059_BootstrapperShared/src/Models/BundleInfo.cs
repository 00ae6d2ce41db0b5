using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Bootstrapper.Shared.Models
{
    /// <summary>
    /// These XML mapping classes use the exact schema names because they must match what Burn generates at runtime to successfully deserialize.
    /// </summary>
    [XmlRoot("BootstrapperApplicationData", IsNullable = false, Namespace = "http://wixtoolset.org/schemas/v4/BootstrapperApplicationData")]
    public class BundleInfo
    {
        /// <summary>
        /// Each WixPackageProperties element in the manifest becomes one PackageInfo; element and
        /// attribute names must match the manifest exactly.
        /// </summary>
        [XmlElement("WixPackageProperties")]
        public virtual Collection<PackageInfo> Packages { get; set; } = [];
    }
}
