/*
 * Loads the MNIS tuning settings from Metadata/Mnis/OtapMnisConfigParameters.xml beside the
 * executing assembly. Each public field maps to the XML element of the same name under a
 * MnisConfigParams root. Elements missing from the file leave their field at 0 or false.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Mnis.Config
{
    [Serializable]
    [XmlRoot("MnisConfigParams")]
    public class MnisConfigParams
    {
        [XmlElement("WaitForTxResponseTimeout")]
        public int WaitForTxResponseTimeout;

        [XmlElement("TxResponseRetryLimit")]
        public int TxResponseRetryLimit;

        [XmlElement("EnableKeepAliveLogging")]
        public bool EnableKeepAliveLogging;

        [XmlElement("EnableSerializationLogging")]
        public bool EnableSerializationLogging;

        [XmlElement("EnableDeepDebuggingLogging")]
        public bool EnableDeepDebuggingLogging;



        public static string MnisConfigFilePath { get; } = Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                "Metadata", "Mnis", "OtapMnisConfigParameters.xml");
       
        /// <summary>
        /// FileMode.Open never creates the file, so a missing file throws instead of giving
        /// defaults. Each call rereads the file into a new instance.
        /// </summary>
        public static MnisConfigParams Load()
        {
            var serializer = new XmlSerializer(typeof(MnisConfigParams));
            using (var reader = new FileStream(MnisConfigFilePath, FileMode.Open, FileAccess.Read))
            {
                return (MnisConfigParams)serializer.Deserialize(reader);
            }
        }
    }
}
