namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Turns a text into its keyed digest (HMACEncryptor); the compile logic resolves it from its
    /// container.
    /// </summary>
    public interface IEncryptor
    {
        string EncryptKey(string secretEncryptionKey, string input);
    }
}
