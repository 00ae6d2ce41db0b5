/*
 * Holds the primary firmware version, secondary firmware version and codeplug version of a PCR
 * package as three public string fields. The constructor sets each field to an empty string, so a
 * freshly created instance holds empty strings rather than null.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command.PCRPackage
{
    /// <summary>
    /// This class provides firmware codeplug versions of a PCR package
    /// </summary>
    public class PackageFwCpInfo
    {
        public string    PrimaryFirmwareVersion;
        public string    SecondaryFirmwareVersion;
        public string       CodeplugVersion;

        public PackageFwCpInfo()
        {
            PrimaryFirmwareVersion   = string.Empty;
            SecondaryFirmwareVersion = string.Empty;
            CodeplugVersion          = string.Empty;
        }
    }
  }
