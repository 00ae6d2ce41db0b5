/*
 * Maps one package element's XML attributes to properties. Id is read from the attribute named
 * Package, and InstalledSize is read as a 64-bit number.
 */
using System.Xml.Serialization;

namespace BootstrapperApp.Model;

public class PackageInfo
{
    [XmlAttribute("Package")] public string Id { get; set; }

    [XmlAttribute("DisplayName")] public string DisplayName { get; set; }

    [XmlAttribute("Description")] public string Description { get; set; }

    [XmlAttribute("InstalledSize")] public long InstalledSize { get; set; }

    [XmlAttribute("Version")] public string Version { get; set; }

    [XmlAttribute("PrereqPackage")] public bool PrereqPackage { get; set; }
}
