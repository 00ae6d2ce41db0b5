/*
 * Lists, as public string arrays, the allowed choices for radio-feature settings. Each array's
 * field name matches a setting key string in SiSeriesSet, TELTERAWifiListSet, TELTERAWhiteListSet
 * or PBBAPNListSet. The one exception is Recording, which matches no key. AssemblyHelper gives
 * TELTERAConstsManager the assembly that holds these classes.
 */
using System.Text;
using System.Reflection;
using TELTERA.RadioFeatures.Consts;

namespace TELTERA.RadioFeatures.Consts
{
    /// <summary>
    /// Returns the assembly this class is compiled into, which is the one holding the constant and
    /// list classes below; TELTERAConstsManager scans that assembly.
    /// </summary>
    public class AssemblyHelper
    {
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }

    /// <summary>
    /// Array order carries meaning. Where a _Lov class covers the same subject, position i lines up
    /// with that class's entry of ordinal i, so reordering or inserting an element shifts the
    /// pairing.
    /// </summary>
    public class Definitions
    {
        public static string[] PairedRadioType = { "ASTRO", "TETRA" };

        public static string[] PairedRadioConnectionType = { "Bluetooth", "GCAI", "None" };

        public static string[] DeviceDistributionType = { "Personal", "Shared" };

        public static string[] Recording = { "true", "false" };

        public static string[] EmergencyShortPress = { "ForwardToRadio" };

        public static string[] EmergencyLongPress = { "ForwardToRadio" };

        /// <summary>
        /// P1 and P2, in both short and long press, share the same eight actions. Positions 0 to 7
        /// line up with P1Press_Lov ordinals; for example, "VideoMediaMark" at 3 pairs with
        /// ID_PHOTOCAPTURE_MEDIAMARK.
        /// </summary>
        public static string[] P1ShortPress =
        {
            "Unprogrammed", "ForwardToRadio", "Preview",
            "VideoMediaMark", "AudioRecord",  "AudioMuteWhenRecord",
            "CovertMode", "PreBuffering"
        };

        public static string[] P1LongPress =
        {
            "Unprogrammed", "ForwardToRadio", "Preview",
            "VideoMediaMark", "AudioRecord",  "AudioMuteWhenRecord",
            "CovertMode", "PreBuffering"
        };

        public static string[] P2ShortPress =
        {
            "Unprogrammed", "ForwardToRadio", "Preview",
            "VideoMediaMark", "AudioRecord",  "AudioMuteWhenRecord",
            "CovertMode", "PreBuffering"
        };

        public static string[] P2LongPress =
        {
            "Unprogrammed", "ForwardToRadio", "Preview",
            "VideoMediaMark", "AudioRecord",  "AudioMuteWhenRecord",
            "CovertMode", "PreBuffering"
        };

        public static string[] Resolution = { "480", "720", "1080" };

        /// <summary>
        /// The entries are strings, not numbers. PreBuffering_Lov gives ordinals only to the first
        /// three: "0", "30" and "60".
        /// </summary>
        public static string[] PreBuffering = { "0", "30", "60", "90", "120" };

        public static string[] PreBufferingAudio = { "true", "false" };

        public static string[] UserEnabledVideoPreBufferingDefault = { "true", "false" };

        public static string[] MinimumThreatLevel =
        {
            "NoCapture", "Low", "Elevated", "High", "Critical"
        };

        public static string[] Size = { "864x480", "1280x720", "1920x1080" };

        public static string[] Encoding = { "JPG" };

        /// <summary>
        /// Position 2, "WPA/WPA2 PSK", pairs with ID_TELTERAWifiEncryption_Lov_WPAWPA2PSK at
        /// ordinal 2.
        /// </summary>
        public static string[] TELTERAWiFiEncryption =
        {
            "None", "WEP", "WPA/WPA2 PSK"
        };

        public static string[] TELTERAWhiteListNetworkMode =
        {
            "public", "private", "both", "none"
        };
        /// <summary>
        /// Position 0 holds "IP", which lines up with the IPV4 entry at ordinal 0 in
        /// PBBAPNProtocol_Lov. TELTERARoamingProtocol below pairs the same way with
        /// TELTERARoamingProtocol_Lov.
        /// </summary>
        public static string[] TELTERAProtocol =
        {
            "IP", "IPV6", "IPV4V6"
        };

        public static string[] TELTERARoamingProtocol =
        {
            "IP", "IPV6", "IPV4V6"
        };
    }
}
