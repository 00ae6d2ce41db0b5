/*
 * Describes one package entry in Burn's bootstrapper application data XML, with each property read
 * from the attribute named on it. PrereqPackage marks prerequisite packages. A missing attribute
 * leaves its property at its default value.
 */
using System.Xml.Serialization;

namespace Bootstrapper.Shared.Models
{
    public class PackageInfo
    {
        [XmlAttribute("Package")]
        public string? Id { get; set; }

        [XmlAttribute("DisplayName")]
        public string? DisplayName { get; set; }

        [XmlAttribute("Description")]
        public string? Description { get; set; }

        [XmlAttribute("InstalledSize")]
        public long InstalledSize { get; set; }

        [XmlAttribute("Version")]
        public string? Version { get; set; }

        [XmlAttribute("PrereqPackage")]
        public bool PrereqPackage { get; set; }
    }
}
