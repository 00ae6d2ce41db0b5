namespace TALVINOR.RadioFeatures.Utility.Validators
{
    /// <summary>
    /// Checks the hex-encoded secret key that HMACEncryptor hashes with.
    /// </summary>
    public interface IHmacSecretKeyValidator
    {
        bool IsValid(string secretKey);
    }
}
