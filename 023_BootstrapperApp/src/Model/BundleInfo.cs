/*
 * Maps the bootstrapper application data XML onto a list of package records, one for each
 * WixPackageProperties element in that namespace.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

#nullable disable
namespace BootstrapperApp.Model
{
    [XmlRoot("BootstrapperApplicationData", IsNullable = false, Namespace = "http://wixtoolset.org/schemas/v4/BootstrapperApplicationData")]
    public class BundleInfo
    {
        [XmlElement("WixPackageProperties")]
        public Collection<PackageInfo> Packages { get; set; } = new Collection<PackageInfo>();
    }
}
