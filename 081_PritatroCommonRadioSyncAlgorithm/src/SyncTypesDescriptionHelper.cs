/*
 * Provides a single, lazily created instance that loads the empty sync map description for a PAC
 * type. It reads the matching XML resource embedded in this assembly and deserializes it into a
 * SyncTypesDescription.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Pritatro.Common.CommonLib;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.Common.RadioSyncAlgorithm
{
    public class SyncTypesDescriptionHelper
    {
        private SyncTypesDescriptionHelper()
        {
        }

        private static SyncTypesDescriptionHelper _Instance;

        /// <summary>
        /// Get SyncTypesDescriptionHelper Instance
        /// </summary>
        public static SyncTypesDescriptionHelper Instance
        {
            get
            {
                // The instance is created on first access and reused after that.
                if (_Instance == null)
                {
                    _Instance = new SyncTypesDescriptionHelper();
                }

                return _Instance;
            }
        }

        /// <summary>
        /// Get Sync Map XML
        /// </summary>
        /// <returns></returns>
        public SyncTypesDescription GetSyncTypesDescription(PACType pacType)
        {
            var assembly = Assembly.GetAssembly(GetType());
            // For a PAC type named X, the text searched for is "X_EmptySyncMapXML.xml".
            var codeType = string.Format(CultureInfo.InvariantCulture, "{0}_EmptySyncMapXML.xml", pacType.ToString());
            SyncTypesDescription syncTypesDescription = null;

            // Manifest resource names carry a namespace prefix, so the match uses Contains. First
            // throws InvalidOperationException when no name matches, and picks the first listed
            // name when several match.
            var resourceName = assembly.GetManifestResourceNames().First(name => name.Contains(codeType));
            using (Stream stream = EmbeddedResourceManager.GetStream(assembly, resourceName))
            {
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    // The `as` cast yields null if the deserialized object is not a
                    // SyncTypesDescription.
                    syncTypesDescription = Serializer.Deserialize_DataContract_FromXML(sr.ReadToEnd(), typeof(SyncTypesDescription)) as SyncTypesDescription;
                }
            }

            return syncTypesDescription;
        }
    }
}
