namespace TALVINOR.RadioFeatures.Utility.Validators
{
    /// <summary>
    /// Checks the text that HMACEncryptor hashes.
    /// </summary>
    public interface IHmacInputTextValidator
    {
        bool IsValid(string input);
    }
}
