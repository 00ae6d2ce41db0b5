/*
 * Contract for an activation step that reports its outcome as an ActivationResult.
 */
namespace Pritatro.CommonCPS.RadioManagement.CPS.DeviceLicenses.Activation
{
    public interface IActivate
    {
        ActivationResult Activate();
    }
}
