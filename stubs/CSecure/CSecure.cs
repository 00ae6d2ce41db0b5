// Stand-in for the CSecure security library: the decryption and signature calls that 019's
// FirmwareAnalyzer and 119's upgrade workers make. There is no decryption engine here: every
// decrypt or update-info read throws NotSupportedException and no signature verifies.
using System;

namespace BL.PackageProcessor.FW
{
    public class CSecure
    {
        public enum EncryptType
        {
            DEVICEUPDATE
        }

        public enum SignatureType
        {
            PREDEFINEDS
        }

        public enum VerificationStatus
        {
            PASSED,
            FAILED
        }

        public string DecryptBuffer(byte[] input, bool compressed, EncryptType type)
        {
            throw new NotSupportedException("The CSecure library is not available: firmware sections cannot be decrypted.");
        }

        public static VerificationStatus VerifySignature(SignatureType type, ref string data)
        {
            return VerificationStatus.FAILED;
        }

        public static string RetrieveUpdateInfo(string packagePath)
        {
            throw new NotSupportedException("The CSecure library is not available: update packages cannot be read.");
        }
    }
}
