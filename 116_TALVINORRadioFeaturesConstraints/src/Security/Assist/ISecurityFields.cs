namespace TALVINOR.RadioFeatures.Constraints.Security.Assist
{
    /// <summary>
    /// What the constraints read through SecurityFields.
    /// </summary>
    internal interface ISecurityFields
    {
        bool IsFixedPrivacyKeyDecryption { get; }
        bool IsIgnoreRxClearVoicePacketData { get; }
        bool SecurityPrivacyConfigured(bool none = false, bool basic = true, bool aes = true);
        bool HasRasKey();
    }
}
