/*
 * Finds BootstrapperApplicationData.xml in the folder that holds the executing assembly and
 * deserializes it into a BundleInfo with XmlSerializer. A missing folder, file or XML content ends
 * in an exception, not a default value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Bootstrapper.Shared.Models;

namespace Bootstrapper.BundleInfoLoader;

public static class BundleInfoLoader
{
    private const string BootstrapperApplicationData = "BootstrapperApplicationData.xml";

    public static BundleInfo Load()
    {
        var directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        // An empty Location gives a null or empty directory name. The check stops here rather than
        // combining the file name into a relative path.
        if (string.IsNullOrEmpty(directoryName))
        {
            throw new DirectoryNotFoundException("Unable to find bundle folder");
        }
        var bootstrapperApplicationDataFile = Path.Combine(directoryName, BootstrapperApplicationData);
        var serializer = new XmlSerializer(typeof(BundleInfo));
        // FileMode.Open throws if the XML file is absent. The stream stays open until the method
        // returns, which is after deserialization finishes.
        using var fileStream = new FileStream(bootstrapperApplicationDataFile, FileMode.Open);
        var xmlReader = System.Xml.XmlReader.Create(fileStream);
        return (BundleInfo)serializer.Deserialize(xmlReader)! ?? throw new InvalidOperationException();
    }
}
