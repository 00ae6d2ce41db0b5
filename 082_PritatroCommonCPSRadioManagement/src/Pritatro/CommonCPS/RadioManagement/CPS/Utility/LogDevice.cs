/*
 * Captures details of a connected device and writes them to the RMC logger as JSON at INFO level.
 * The constructor fills the fields from DeviceInfo and inserts dots into the codeplug version. It
 * adds the region only for PCR_R5 or R5AP families, and the last program source only when PBA data
 * is given. LogRadioState serializes the instance with LoggerUtil and writes the entry.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;

namespace Pritatro.CommonCPS.RadioManagement.CPS.Utility
{
    [DataContract]
    public class LogDevice
    {
        /// <summary>
        /// Operation is static, so every instance shares it, and each new LogDevice overwrites the
        /// value for all existing ones.
        /// </summary>
        [DataMember] private static string Operation { get; set; }

        [DataMember] private string SerialNumber { get; set; }

        [DataMember] private string ModelNumber { get; set; }

        [DataMember] private string TanapaNumber { get; set; }

        [DataMember] private string FirmwareVersion { get; set; }

        [DataMember] private string CodeplugVersion { get; set; }

        [DataMember] private string Region { get; set; }

        [DataMember] private string LastProgramSource { get; set; }

        public void LogRadioState()
        {
            // string.Concat with a single argument just returns that string as the message prefix.
            var Message = string.Concat("Connected Radio Details. ");
            Message += LoggerUtil.GetJsonElasticSearchData(this, GetType());
            var logger = LogManager.GetLogger(LoggerName.RMCLoggerName);
            logger.WriteEventEntry(Message, LoggingLevel.INFO);
        }

        public LogDevice(ICpsInternalInstances cpsInternalInstances, DeviceInfo deviceInfo, PbaObject pbaObject, OperationType opType)
        {
            Operation = Enum.GetName(typeof(OperationType), opType);
            SerialNumber = deviceInfo.SerialNumber;
            ModelNumber = deviceInfo.ModelNumber;
            TanapaNumber = deviceInfo.TanapaNumber;
            FirmwareVersion = deviceInfo.SoftwareVersion;
            CodeplugVersion = deviceInfo.CodeplugVersion;

            // CPS Archive uses Parse function for Codeplug version to know if the device is an iHandset
            // It relies on a dot character
            if (CodeplugVersion != null)
            {
                // Dots go in every two characters from the right, and inserting right to left
                // keeps the lower indices valid. For example, "010203" becomes "0102.03" and then
                // "01.02.03", while "12345" becomes "1.23.45".
                for (var i = CodeplugVersion.Length - 2; i > 0; i -= 2)
                {
                    CodeplugVersion = CodeplugVersion.Insert(i, ".");
                }
            }

            // HasFlag is true when every bit set in Family lies within the combined PCR_R5 and
            // R5AP mask. Region stays null for other families.
            if ((ProductFamily.PCR_R5 | ProductFamily.R5AP).HasFlag(deviceInfo.Family))
            {
                // This cast throws InvalidCastException if the device info object is not a
                // PCRDeviceInfo.
                var pdi = (PCRDeviceInfo)deviceInfo;
                Region = Enum.GetName(typeof(RegionName), pdi.Region);
            }

            if (pbaObject != null)
            {
                var tmpLastProgramSource = cpsInternalInstances.FeatureOperations.GetLastProgramSource(deviceInfo, pbaObject);
                // An empty source is logged as "UNKNOWN". Without PBA data, LastProgramSource
                // stays null.
                LastProgramSource = tmpLastProgramSource.Length > 0 ? tmpLastProgramSource : "UNKNOWN";
            }
        }
    }
}
