namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The kinds of key kept in the key matrix. Callers name each kind in several ways (the privacy
    /// key also as the enhanced privacy key, the symmetric key also as the AES key, the RAS key
    /// also as the roam access security key, the OTAP key also as the OTAP authentication key); the
    /// other names stand for the same value. No caller shows the numbers: the kinds are numbered in
    /// order.
    /// </summary>
    public enum MatrixKeyType
    {
        Privacy,
        OTAP,
        RAS,
        Symmetric,
        PreShared,

        PRIVACY = Privacy,
        PrivacyKey = Privacy,
        Privacy_Key = Privacy,
        MatrixPrivacyKey = Privacy,
        EPK = Privacy,
        EncryptionKeyId = Privacy,
        EnhancedPrivacyKeys = Privacy,
        ENHANCED_PRIVACY_KEY = Privacy,

        Otap = OTAP,
        OtapKey = OTAP,
        OTAP_KEY = OTAP,
        OTAP_Key = OTAP,
        OTAPAuthenticationKey = OTAP,

        RASKey = RAS,
        RasKey = RAS,
        RAS_Key = RAS,
        RSAMatrixKey = RAS,
        RoamAccessSecurityKey = RAS,

        SymmetricKey = Symmetric,
        SymmetricType = Symmetric,
        Symmetric_Key = Symmetric,
        AES = Symmetric,
        AESKEY = Symmetric,
        Aesykey = Symmetric,
        ADVANCED_ENCRYPTION_KEY = Symmetric,

        PSK = PreShared,
        PRESHARED = PreShared,
        PreSharedKey = PreShared,
        Pre_Shared_Key = PreShared,
        PRESHAREDKEYS = PreShared,
        Preset = PreShared,
        eDES = PreShared,
    }
}
