/*
 * Finds the folder of the running assembly, opens BootstrapperApplicationData.xml there and
 * deserializes it into a BundleInfo. Load throws if the folder cannot be found, the file is
 * missing, or deserializing gives null.
 */
using BootstrapperApp.Model;
using System.IO;
using System.Xml.Serialization;

namespace BootstrapperApp.BundleInfoLoader
{
    public static class BundleInfoLoader
    {
        private static readonly string BootstrapperApplicationData = "BootstrapperApplicationData.xml";

        public static BundleInfo Load()
        {
            var exeDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // GetDirectoryName gives null or empty for a root path or an empty location, and the
            // Path.Combine below would fail on that.
            if (string.IsNullOrEmpty(exeDir))
            {
                throw new DirectoryNotFoundException("Unable to find bundle folder");
            }
            var dataPath = Path.Combine(exeDir, BootstrapperApplicationData);


            var xmlSerializer = new XmlSerializer(typeof(BundleInfo));

            using (var fileStream = new FileStream(dataPath, FileMode.Open))
            {
                var xmlReader = System.Xml.XmlReader.Create(fileStream);
                return (BundleInfo)xmlSerializer.Deserialize(xmlReader) ?? throw new InvalidOperationException();
            }
        }
    }
}
