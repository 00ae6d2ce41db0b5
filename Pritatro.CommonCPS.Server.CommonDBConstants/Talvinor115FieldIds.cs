// Field and set names that the TALVINOR compile logic (115) reads under FieldId and BLConstants.
// A field name stands for the data layer field of the same name.
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>Data layer field names.</summary>
    public static class FieldId
    {
        public const string BR_DCTXPOWER3 = "BR_DCTXPOWER3";
        public const string BR_DCTXPWER1 = "BR_DCTXPWER1";
        public const string BR_DCTXPWER12V = "BR_DCTXPWER12V";
        public const string BR_DCTXPWER2 = "BR_DCTXPWER2";
        public const string DTMFCLELL_ACCCODE = "DTMFCLELL_ACCCODE";
        public const string DTMFCLELL_DEACCCODE = "DTMFCLELL_DEACCCODE";
        public const string RC_DMTPL = "RC_DMTPL";
        public const string RC_LIMTXPOW = "RC_LIMTXPOW";
        public const string RC_TXHGHPWR1 = "RC_TXHGHPWR1";
        public const string RC_TXHGHPWR2 = "RC_TXHGHPWR2";
        public const string RC_TXLOWPWR1 = "RC_TXLOWPWR1";
        public const string RC_TXLOWPWR2 = "RC_TXLOWPWR2";
        public const string RS_MAXIMUMTXPOWER3 = "RS_MAXIMUMTXPOWER3";
        public const string RS_MAXTXPWR = "RS_MAXTXPWR";
        public const string RS_MAXTXPWR2 = "RS_MAXTXPWR2";
        public const string RS_MINIMUMTXPOWER3 = "RS_MINIMUMTXPOWER3";
        public const string RS_MINTXPWR = "RS_MINTXPWR";
        public const string RS_MINTXPWR2 = "RS_MINTXPWR2";
        public const string RS_SERIALNUM = "RS_SERIALNUM";
        public const string WAVECFGBLK_WAVEUSERID = "WAVECFGBLK_WAVEUSERID";
        public const string WAVECFGBLK_WAVEUSERID_CPS = "WAVECFGBLK_WAVEUSERID_CPS";
        public const string WAVECFGBLK_WAVEUSERPASSWORD = "WAVECFGBLK_WAVEUSERPASSWORD";
        public const string WAVECFGBLK_WAVEUSERPASSWORD_CPS = "WAVECFGBLK_WAVEUSERPASSWORD_CPS";
        public const string WOCCFGBLK_ACTIVATIONCODE = "WOCCFGBLK_ACTIVATIONCODE";
        public const string WOCCFGBLK_ACTIVATIONCODE_CPS = "WOCCFGBLK_ACTIVATIONCODE_CPS";
    }

    /// <summary>Data layer set and field names of the radio-wide records.</summary>
    public static class BLConstants
    {
        /// <summary>The set that holds the radio's own record.</summary>
        public const string RADIOS_BL_COLLECTION = "Radios";
        public const string RS_SECVERS = "RS_SECVERS";
    }
}
