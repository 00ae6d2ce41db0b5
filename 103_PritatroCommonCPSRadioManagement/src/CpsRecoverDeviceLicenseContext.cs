/*
 * Adds nothing to CpsDeviceLicenseContextBase; all of its state and behavior are inherited.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CpsRecoverDeviceLicenseContext : CpsDeviceLicenseContextBase
    {
    }
}
