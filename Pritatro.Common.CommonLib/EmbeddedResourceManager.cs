using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.Common.CommonLib
{
    /// <summary>
    /// Reads the resources embedded in the program's assemblies. A name is the full manifest name,
    /// matched exactly or else ignoring case. A resource whose name ends in ".rm" is stored
    /// encrypted: it is not read, and the methods give null for it.
    /// </summary>
    public static class EmbeddedResourceManager
    {
        public const string EncryptedExtension = ".rm";

        public static bool IsEncrypted(string resourceName)
        {
            return resourceName != null && resourceName.EndsWith(EncryptedExtension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The resource's stream; null for an encrypted resource. A name the assembly does not hold
        /// throws MissingManifestResourceException.
        /// </summary>
        public static Stream GetStream(Assembly assembly, string resourceName)
        {
            string name = FindName(assembly, resourceName);
            if (IsEncrypted(name))
            {
                Trace.WriteLine("[EmbeddedResourceManager] encrypted resource not read: " + name);
                return null;
            }

            return assembly.GetManifestResourceStream(name);
        }

        public static StreamReader GetStreamReader(Assembly assembly, string resourceName)
        {
            Stream stream = GetStream(assembly, resourceName);
            return stream == null ? null : new StreamReader(stream);
        }

        /// <summary>
        /// The resource read as XML into T; default(T) for an encrypted resource.
        /// </summary>
        public static T GetResource<T>(Assembly assembly, string resourceName)
        {
            using (Stream stream = GetStream(assembly, resourceName))
            {
                if (stream == null)
                {
                    return default(T);
                }

                // XmlSerializer fills lists after their setters ran: a type that indexes them
                // rebuilds its index in OnDeserialization, as after binary deserialization.
                var data = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                (data as IDeserializationCallback)?.OnDeserialization(null);
                return data;
            }
        }

        private static string FindName(Assembly assembly, string resourceName)
        {
            string[] names = assembly.GetManifestResourceNames();
            string name = names.FirstOrDefault(n => string.Equals(n, resourceName, StringComparison.Ordinal))
                ?? names.FirstOrDefault(n => string.Equals(n, resourceName, StringComparison.OrdinalIgnoreCase));
            if (name == null)
            {
                throw new MissingManifestResourceException(
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "Resource {0} not found in {1}", resourceName, assembly.GetName().Name));
            }

            return name;
        }
    }
}
