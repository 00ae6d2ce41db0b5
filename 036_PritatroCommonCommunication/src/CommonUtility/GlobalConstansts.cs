using System;
using System.IO;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.CommonUtility
{
    public static class GlobalConstansts
    {
        public const string ASTRO_VirtualRadio_PID = @"99999";
        /// <summary>
        /// Value from hardware team. They don't want to write WIFI as part of PDT. 
        /// </summary>
        public const string PCR_VirtualRadio_PID = @"99998";
        /// <summary>
        /// Added beingt virutal device support for TETRA part of PDT
        /// </summary>
        public const string Tetra_VirtualRadio_PID = @"99997";
        /// <summary>
        /// For TELTERA
        /// </summary>
        public const string TELTERA_VirtualRadio_PID = @"_TELTERA_VirtualDevice";
        /// <summary>
        /// Built lazily from CommonApplicationData and the product family on first read; once set,
        /// later changes to ProductFamily do not alter it.
        /// </summary>
        private static string _logFilePath;
        /// <summary>
        /// The {0} slot takes the family name, which carries its own trailing space, so an unmapped
        /// family gives "Pritatro Device Communication".
        /// </summary>
        private static string _programName = @"Pritatro {0}Device Communication";
        private static string _cachedStringPacName = string.Empty;

        public static string DeviceComunicationLogsFolderName
        {
            get
            {
                return string.Format(_programName,
                   GetStringPacNameFromProductFamily());
            }
        }
        public static string LogFilePath
        {
            get
            {

                // Empty or null resets the cached path, so the next read rebuilds it.
                if (string.IsNullOrEmpty(_logFilePath))
                {
                    _logFilePath =
                   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                        @"\Pritatro\CommonCPS\" +  DeviceComunicationLogsFolderName;

                }
                return _logFilePath;

            }
            set { _logFilePath = value; }

        }

        /// <summary>
        /// Set this before the first read of LogFilePath or StorageFolder, since both names are
        /// cached after that.
        /// </summary>
        public static ProductFamily ProductFamily { get; set; }

        private static string GetStringPacNameFromProductFamily()
        {
            // Unknown, PCR and other families leave the cache empty, so the switch runs again on
            // every call until a mapped family is set.
            if (string.IsNullOrEmpty(_cachedStringPacName))
            {
                switch (ProductFamily)
                {
                    case ProductFamily.MARS:
                        _cachedStringPacName = @"APX ";
                        break;
                    case ProductFamily.ASTRO_25:
                        _cachedStringPacName = @"LEX-Si ";
                        break;
                    case ProductFamily.Unknown:
                    case ProductFamily.PCR:
                    default:
                        break;
                }
            }
            return _cachedStringPacName;
        }

        #region Folder Name used to store Device Information

        public static string StorageFolder
        {
            // Always a "Storage" subfolder of the log folder, so overriding LogFilePath moves
            // stored device data too.
            get { return Path.Combine(LogFilePath, "Storage"); }
        }
        #endregion
    }
}
