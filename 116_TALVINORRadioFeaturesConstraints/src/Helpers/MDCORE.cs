/*
 * Holds the network field names as string constants, each value spelled exactly like its constant
 * name. Because they are const, every use copies the literal into the calling code, so changing a
 * value changes the key at each use.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the network fields the network constraints read.
    /// </summary>
    internal static class MDCORE
    {
        public const string NETSET_ARSRADIOID = "NETSET_ARSRADIOID";
        public const string NETSET_ARSSVRIPADDR = "NETSET_ARSSVRIPADDR";
        public const string NETSET_BMAID = "NETSET_BMAID";
        public const string NETSET_BMAIPADDRESS = "NETSET_BMAIPADDRESS";
        public const string NETSET_BTDTRTIPADDR = "NETSET_BTDTRTIPADDR";
        public const string NETSET_CAINETID = "NETSET_CAINETID";
        /// <summary>
        /// NETSET_CAINETID_CPS is a distinct string from NETSET_CAINETID, so the two keys are not
        /// interchangeable.
        /// </summary>
        public const string NETSET_CAINETID_CPS = "NETSET_CAINETID_CPS";
        public const string NETSET_DTRTDESTNETTYPE = "NETSET_DTRTDESTNETTYPE";
        public const string NETSET_DTRTDESTRADIOID = "NETSET_DTRTDESTRADIOID";
        public const string NETSET_KMFRADIOIPADDRESS = "NETSET_KMFRADIOIPADDRESS";
        public const string NETSET_PCFWFLG = "NETSET_PCFWFLG";
        public const string NETSET_PCFWFLGPLUS = "NETSET_PCFWFLGPLUS";
        public const string NETSET_RDIPADDR_CPS = "NETSET_RDIPADDR_CPS";
        public const string NETSET_TMSRADIOID = "NETSET_TMSRADIOID";
        /// <summary>
        /// RC_BTFTCK has the same value as RC_BT.RC_BTFTCK and
        /// RadioConsts.NODEABBNETWORK_RC_BTFTCK, so all three give equal strings.
        /// </summary>
        public const string RC_BTFTCK = "RC_BTFTCK";
    }
}
