/*
 * Holds fixed file names for the configuration and firmware zip packages.
 */
namespace Pritatro.Common.Parameters
{
    public class JobDescriptorConstants
    {
        public const string ConfigPackageFileName = "configPackage.zip";
        public const string FirmwarePackageFileName = "firmwarePackage.zip";
    }
}
