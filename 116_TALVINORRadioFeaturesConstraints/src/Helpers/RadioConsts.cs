/*
 * Gathers radio and network field names, two set names and two one-character separators as string
 * constants for the radio constraints. Most NODE-prefixed constants drop that prefix in their
 * values, so the value, not the constant name, is the key that reaches the data.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the radio and network fields the radio constraints read, and the separators of IP text.
    /// </summary>
    internal static class RadioConsts
    {
        public const string DOT = ".";
        public const string NETSET_ACCEIPADDR = "NETSET_ACCEIPADDR";
        public const string NETSET_ACCESUBMASK = "NETSET_ACCESUBMASK";
        public const string NETSET_BTLKIPADDR = "NETSET_BTLKIPADDR";
        public const string NETSET_BTRMIPADDR = "NETSET_BTRMIPADDR";
        public const string NETSET_RDIPADDR = "NETSET_RDIPADDR";
        /// <summary>
        /// NETSET_RDIPADDR_CPS equals MDCORE.NETSET_RDIPADDR_CPS and differs from NETSET_RDIPADDR
        /// only by its _CPS suffix.
        /// </summary>
        public const string NETSET_RDIPADDR_CPS = "NETSET_RDIPADDR_CPS";
        public const string NETSET_RDSUBMASK = "NETSET_RDSUBMASK";
        public const string NETSET_ROUTIPADDR = "NETSET_ROUTIPADDR";
        /// <summary>
        /// NODEABBGENERALSETTINGS and NODEABBNETWORK hold mixed-case set names, equal to
        /// ReferSetNames.GeneralSettings and ReferSets.Network.
        /// </summary>
        public const string NODEABBGENERALSETTINGS = "GeneralSettings";
        public const string NODEABBNETWORK = "Network";
        /// <summary>
        /// The NODEABBNETWORK_ prefix is absent from these values. For example,
        /// NODEABBNETWORK_RC_BTFTCK is "RC_BTFTCK", equal to RC_BT.RC_BTFTCK and MDCORE.RC_BTFTCK.
        /// </summary>
        public const string NODEABBNETWORK_RC_BTCONNRSPTO = "RC_BTCONNRSPTO";
        public const string NODEABBNETWORK_RC_BTFTCK = "RC_BTFTCK";
        public const string NODEABBNETWORK_RC_BTINQDUR = "RC_BTINQDUR";
        public const string NODEABBNETWORK_RC_BTSPKFXGAIN = "RC_BTSPKFXGAIN";
        public const string NODEABBNETWORK_RC_BTSTS = "RC_BTSTS";
        /// <summary>
        /// NODERI_APPVERS is the only NODE-prefixed constant whose value keeps its full name.
        /// </summary>
        public const string NODERI_APPVERS = "NODERI_APPVERS";
        /// <summary>
        /// Each NODERS_ constant maps to a value that starts with RS_. For example,
        /// NODERS_BANDMAXFREQ is "RS_BANDMAXFREQ", so searching for the constant name as text will
        /// not match the value.
        /// </summary>
        public const string NODERS_BANDFREQRGN = "RS_BANDFREQRGN";
        public const string NODERS_BANDMAXFREQ = "RS_BANDMAXFREQ";
        /// <summary>
        /// There is no 1 suffix; the unnumbered name stands beside the 2, 3 and 4 forms.
        /// </summary>
        public const string NODERS_BANDMAXFREQ2 = "RS_BANDMAXFREQ2";
        public const string NODERS_BANDMAXFREQ3 = "RS_BANDMAXFREQ3";
        public const string NODERS_BANDMAXFREQ4 = "RS_BANDMAXFREQ4";
        public const string NODERS_BANDMINFREQ = "RS_BANDMINFREQ";
        public const string NODERS_BANDMINFREQ2 = "RS_BANDMINFREQ2";
        public const string NODERS_BANDMINFREQ3 = "RS_BANDMINFREQ3";
        public const string NODERS_BANDMINFREQ4 = "RS_BANDMINFREQ4";
        public const string NODERS_GPSLOCUPDDEST = "RS_GPSLOCUPDDEST";
        public const string NODERS_GPSMSG_RHOT = "RS_GPSMSG_RHOT";
        public const string NODERS_GPSPERUPDINTERVAL = "RS_GPSPERUPDINTERVAL";
        public const string NODERS_GPSRDTHOT = "RS_GPSRDTHOT";
        public const string NODERS_GPSWAITFORACKTMR = "RS_GPSWAITFORACKTMR";
        /// <summary>
        /// Power limits use two spellings: RS_MAXTXPWR and RS_MAXTXPWR2 sit beside
        /// RS_MAXIMUMTXPOWER3, and the minimum names follow the same pattern. Appending 3 to
        /// RS_MAXTXPWR therefore does not produce the third value.
        /// </summary>
        public const string NODERS_MAXIMUMTXPOWER3 = "RS_MAXIMUMTXPOWER3";
        public const string NODERS_MAXTXPWR = "RS_MAXTXPWR";
        public const string NODERS_MAXTXPWR2 = "RS_MAXTXPWR2";
        public const string NODERS_MINIMUMTXPOWER3 = "RS_MINIMUMTXPOWER3";
        public const string NODERS_MINTXPWR = "RS_MINTXPWR";
        public const string NODERS_MINTXPWR2 = "RS_MINTXPWR2";
        public const string NODERS_MULTIBANDFREQRGN = "RS_MULTIBANDFREQRGN";
        public const string NODERS_MULTIRXFREQRGN = "RS_MULTIRXFREQRGN";
        public const string NODERS_MULTITXFREQRGN = "RS_MULTITXFREQRGN";
        public const string NODERS_MULTITXPWRRGN = "RS_MULTITXPWRRGN";
        public const string NODERS_RADIOALIAS = "RS_RADIOALIAS";
        public const string NODERS_RXFREQRGN = "RS_RXFREQRGN";
        public const string NODERS_SECVERS = "RS_SECVERS";
        public const string NODERS_SINGLERXFREQRGN = "RS_SINGLERXFREQRGN";
        public const string NODERS_SINGLETXFREQRGN = "RS_SINGLETXFREQRGN";
        public const string NODERS_TXFREQRGN = "RS_TXFREQRGN";
        public const string NODERS_TXPWRRGN = "RS_TXPWRRGN";
        public const string NODERS_TXPWRRGN12V = "RS_TXPWRRGN12V";
        public const string NODERS_TXPWRRGN24V = "RS_TXPWRRGN24V";
        public const string NODERS_WIFIMACADDRESS = "RS_WIFIMACADDRESS";
        /// <summary>
        /// OP_MINUS, like DOT, is a one-character string rather than a char.
        /// </summary>
        public const string OP_MINUS = "-";
    }
}
