/*
 * Declares a check of a signature against raw data bytes that yields true or false.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IDeviceInfoVerifier
    {
        bool VerifyDigitalSignature(byte[] rawData, byte[] signature);
    }
}
