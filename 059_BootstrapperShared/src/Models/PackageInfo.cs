using System.Xml.Serialization;

namespace Bootstrapper.Shared.Models
{
    /// <summary>
    /// Maps one WixPackageProperties element; any attribute that is absent keeps its default value
    /// (null, 0 or false).
    /// </summary>
    public class PackageInfo
    {
        [XmlAttribute("Package")]
        public string? Id { get; set; }

        [XmlAttribute("DisplayName")]
        public string? DisplayName { get; set; }

        [XmlAttribute("Description")]
        public string? Description { get; set; }

        /// <summary>
        /// InstalledSize is an int, so a package larger than int.MaxValue bytes would fail to
        /// deserialize.
        /// </summary>
        [XmlAttribute("InstalledSize")]
        public int InstalledSize { get; set; }

        [XmlAttribute("Version")]
        public string? Version { get; set; }

        [XmlAttribute("PrereqPackage")]
        public bool PrereqPackage { get; set; }
    }
}
