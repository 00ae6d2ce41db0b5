/*
 * Declares value lists as classes of static KeyValuePair<string, int?> fields, each pairing a
 * string key with a zero-based ordinal. Within each class, ordinals run 0, 1, 2 in declaration
 * order, and every value is non-null even though the type is int?. These ordinals line up with
 * positions in the Definitions array of the same subject; PreBuffering_Lov covers only the first
 * three of its five entries. The classes sit in the assembly that AssemblyHelper returns, which
 * TELTERAConstsManager scans when it builds its cached dictionaries.
 */
using System;
using System.Collections.Generic;

namespace TELTERA.RadioFeatures.Consts
{
    /// <summary>
    /// Ordinals 0 to 2 follow Definitions.Size, so ID_1280x720 at 1 pairs with "1280x720".
    /// </summary>
    [Serializable]
    public sealed class PhotoSize_Lov
    {
        public static KeyValuePair<string, int?> ID_864x480 =
           new KeyValuePair<string, int?>("ID_864x480", 0);
        public static KeyValuePair<string, int?> ID_1280x720 =
          new KeyValuePair<string, int?>("ID_1280x720", 1);
        public static KeyValuePair<string, int?> ID_1920x1080 =
          new KeyValuePair<string, int?>("ID_1920x1080", 2);

    }

    /// <summary>
    /// Holds a single entry at ordinal 0, matching "JPG", the only element of Definitions.Encoding.
    /// </summary>
    [Serializable]
    public sealed class PhotoEncoding_Lov
    {
        public static KeyValuePair<string, int?> ID_JPG =
           new KeyValuePair<string, int?>("ID_JPG", 0);

    }

    /// <summary>
    /// ASTRO at 0 and TETRA at 1 follow the order of Definitions.PairedRadioType.
    /// </summary>
    [Serializable]
    public sealed class PairedRadioType_Lov
    {
        public static KeyValuePair<string, int?> ID_ASTRO =
           new KeyValuePair<string, int?>("ID_ASTRO", 0);
        public static KeyValuePair<string, int?> ID_TETRA =
           new KeyValuePair<string, int?>("ID_TETRA", 1);
    }

    /// <summary>
    /// The field names differ from the stored keys, which all carry an ID_ConnectionType_ prefix
    /// and are kept as written; for example, ID_BLUETOOTH is stored as
    /// "ID_ConnectionType_Blutooth". By position, ID_Wired at 1 pairs with "GCAI" in
    /// Definitions.PairedRadioConnectionType, and ID_None at 2 pairs with "None".
    /// </summary>
    [Serializable]
    public sealed class PairedRadioConnectionType_Lov
    {
        public static KeyValuePair<string, int?> ID_BLUETOOTH =
           new KeyValuePair<string, int?>("ID_ConnectionType_Blutooth", 0);
        public static KeyValuePair<string, int?> ID_Wired =
           new KeyValuePair<string, int?>("ID_ConnectionType_Wired", 1);
        public static KeyValuePair<string, int?> ID_None =
           new KeyValuePair<string, int?>("ID_ConnectionType_Standalone", 2);
    }
    /// <summary>
    /// PERSONAL at 0 and SHARED at 1 follow the order of Definitions.DeviceDistributionType.
    /// </summary>
    [Serializable]
    public sealed class DeviceDistributionType_Lov
    {
        public static KeyValuePair<string, int?> ID_PERSONAL =
           new KeyValuePair<string, int?>("ID_PERSONAL", 0);
        public static KeyValuePair<string, int?> ID_SHARED =
           new KeyValuePair<string, int?>("ID_SHARED", 1);
    }

    /// <summary>
    /// Ordinals 0 to 2 sit at the positions of "480", "720" and "1080" in Definitions.Resolution.
    /// </summary>
    [Serializable]
    public sealed class Resolution_Lov
    {
        public static KeyValuePair<string, int?> ID_480 =
           new KeyValuePair<string, int?>("ID_480", 0);
        public static KeyValuePair<string, int?> ID_720 =
           new KeyValuePair<string, int?>("ID_720", 1);
        public static KeyValuePair<string, int?> ID_1080 =
           new KeyValuePair<string, int?>("ID_1080", 2);
    }

    /// <summary>
    /// Holds ordinals 0 to 2 for "0", "30" and "60". Definitions.PreBuffering also lists "90" and
    /// "120" at positions 3 and 4, and those have no entry here.
    /// </summary>
    [Serializable]
    public sealed class PreBuffering_Lov
    {
        public static KeyValuePair<string, int?> ID_0 =
           new KeyValuePair<string, int?>("ID_0", 0);
        public static KeyValuePair<string, int?> ID_30 =
           new KeyValuePair<string, int?>("ID_30", 1);
        public static KeyValuePair<string, int?> ID_60 =
           new KeyValuePair<string, int?>("ID_60", 2);
    }

    /// <summary>
    /// Holds one entry at ordinal 0, matching "ForwardToRadio", the only element of both
    /// Definitions.EmergencyShortPress and Definitions.EmergencyLongPress.
    /// </summary>
    [Serializable]
    public sealed class EmergencyPress_Lov
    {
        public static KeyValuePair<string, int?> ID_FORWARDTORADIO =
           new KeyValuePair<string, int?>("ID_FORWARDTORADIO", 0);
    }

    /// <summary>
    /// Holds eight ordinals, 0 to 7, one for each action in the P1 and P2 press arrays of
    /// Definitions. The field names differ from the array text; for example, ID_VIDEOPREVIEW at 2
    /// pairs with "Preview", and ID_PREBUFFERING_OFF_ON at 7 pairs with "PreBuffering".
    /// </summary>
    [Serializable]
    public sealed class P1Press_Lov
    {
        public static KeyValuePair<string, int?> ID_UNPROGRAMMED =
         new KeyValuePair<string, int?>("ID_UNPROGRAMMED", 0);
        public static KeyValuePair<string, int?> ID_FORWARDTORADIO =
         new KeyValuePair<string, int?>("ID_FORWARDTORADIO", 1);
        public static KeyValuePair<string, int?> ID_VIDEOPREVIEW =
         new KeyValuePair<string, int?>("ID_VIDEOPREVIEW", 2);
        public static KeyValuePair<string, int?> ID_PHOTOCAPTURE_MEDIAMARK =
         new KeyValuePair<string, int?>("ID_PHOTOCAPTURE_MEDIAMARK", 3);
        public static KeyValuePair<string, int?> ID_AUDIORECORDING =
         new KeyValuePair<string, int?>("ID_AUDIORECORDING", 4);
        public static KeyValuePair<string, int?> ID_AUDIOMUTE_UNMATEWHENVIDEORECORDING =
         new KeyValuePair<string, int?>("ID_AUDIOMUTE_UNMATEWHENVIDEORECORDING", 5);
        public static KeyValuePair<string, int?> ID_CONVERTMODE_ON_OFF =
        new KeyValuePair<string, int?>("ID_CONVERTMODE_ON_OFF", 6);
        public static KeyValuePair<string, int?> ID_PREBUFFERING_OFF_ON =
        new KeyValuePair<string, int?>("ID_PREBUFFERING_OFF_ON", 7);

    }

    /// <summary>
    /// ON takes 0 and OFF takes 1, so they pair with "true" and "false" at those positions in
    /// Definitions.UserEnabledVideoPreBufferingDefault.
    /// </summary>
    [Serializable]
    public sealed class UserEnabledVideoPreBufferingDefault_Lov
    {
        public static KeyValuePair<string, int?> ID_ON =
           new KeyValuePair<string, int?>("ID_ON", 0);
        public static KeyValuePair<string, int?> ID_OFF =
           new KeyValuePair<string, int?>("ID_OFF", 1);
    }

    /// <summary>
    /// Uses the same layout of ON at 0 and OFF at 1, matching the "true", "false" order of
    /// Definitions.PreBufferingAudio. Its key strings "ID_ON" and "ID_OFF" are identical to those
    /// of UserEnabledVideoPreBufferingDefault_Lov, so the keys alone do not tell the two apart.
    /// </summary>
    [Serializable]
    public sealed class EnableAudioWhilePreBuffering_Lov
    {
        public static KeyValuePair<string, int?> ID_ON =
           new KeyValuePair<string, int?>("ID_ON", 0);
        public static KeyValuePair<string, int?> ID_OFF =
           new KeyValuePair<string, int?>("ID_OFF", 1);
    }

    /// <summary>
    /// Lists five threat levels in rising order, from 0 for no capture to 4 for critical, matching
    /// the positions in Definitions.MinimumThreatLevel.
    /// </summary>
    [Serializable]
    public sealed class MinimumThreatLevel_Lov
    {
        public static KeyValuePair<string, int?> ID_MTT_NO_CAPTURE =
         new KeyValuePair<string, int?>("ID_MTT_NO_CAPTURE", 0);
        public static KeyValuePair<string, int?> ID_MTT_LOW =
         new KeyValuePair<string, int?>("ID_MTT_LOW", 1);
        public static KeyValuePair<string, int?> ID_MTT_ELEVATED =
         new KeyValuePair<string, int?>("ID_MTT_ELEVATED", 2);
        public static KeyValuePair<string, int?> ID_MTT_HIGH =
         new KeyValuePair<string, int?>("ID_MTT_HIGH", 3);
        public static KeyValuePair<string, int?> ID_MTT_CRITICAL =
         new KeyValuePair<string, int?>("ID_MTT_CRITICAL", 4);
    }

    /// <summary>
    /// Ordinals 0 to 2 follow Definitions.TELTERAWiFiEncryption: none, then WEP, then WPA/WPA2 PSK.
    /// </summary>
    [Serializable]
    public sealed class TELTERAWiFiEncryption_Lov
    {
        public static KeyValuePair<string, int?> ID_TELTERAWifiEncryption_Lov_NONE =
            new KeyValuePair<string, int?>("ID_TELTERAWifiEncryption_Lov_NONE", 0);
        public static KeyValuePair<string, int?> ID_TELTERAWifiEncryption_Lov_WEP =
            new KeyValuePair<string, int?>("ID_TELTERAWifiEncryption_Lov_WEP", 1);
        public static KeyValuePair<string, int?> ID_TELTERAWifiEncryption_Lov_WPAWPA2PSK =
            new KeyValuePair<string, int?>("ID_TELTERAWifiEncryption_Lov_WPAWPA2PSK", 2);

    }

    /// <summary>
    /// PUBLIC, PRIVATE and BOTH take ordinals 0 to 2, in the order of
    /// Definitions.TELTERAWhiteListNetworkMode.
    /// </summary>
    [Serializable]
    public sealed class TELTERAWhiteListNetworkMode_Lov
    {
        public static KeyValuePair<string, int?> ID_TELTERAWhiteListNetworkMode_Lov_PUBLIC =
            new KeyValuePair<string, int?>("ID_TELTERAWhiteListNetworkMode_Lov_PUBLIC", 0);
        public static KeyValuePair<string, int?> ID_TELTERAWhiteListNetworkMode_Lov_PRIVATE =
            new KeyValuePair<string, int?>("ID_TELTERAWhiteListNetworkMode_Lov_PRIVATE", 1);
        public static KeyValuePair<string, int?> ID_TELTERAWhiteListNetworkMode_Lov_BOTH =
            new KeyValuePair<string, int?>("ID_TELTERAWhiteListNetworkMode_Lov_BOTH", 2);
        /// <summary>
        /// INHIBIT stands at position 3, matching "none" in Definitions.TELTERAWhiteListNetworkMode.
        /// </summary>
        public static KeyValuePair<string, int?> ID_TELTERAWhiteListNetworkMode_Lov_INHIBIT =
            new KeyValuePair<string, int?>("ID_TELTERAWhiteListNetworkMode_Lov_INHIBIT", 3);

    }
    /// <summary>
    /// Lines up by position with Definitions.TELTERAProtocol: IPV4 at 0 against "IP", IPV6 at 1 and
    /// IPV4IPV6 at 2.
    /// </summary>
    [Serializable]
    public sealed class PBBAPNProtocol_Lov
    {
        public static KeyValuePair<string, int?> ID_PBBAPNProtocol_Lov_IPV4 =
            new KeyValuePair<string, int?>("ID_PBBAPNProtocol_Lov_IPV4", 0);
        public static KeyValuePair<string, int?> ID_PBBAPNProtocol_Lov_IPV6 =
            new KeyValuePair<string, int?>("ID_PBBAPNProtocol_Lov_IPV6", 1);
        public static KeyValuePair<string, int?> ID_PBBAPNProtocol_Lov_IPV4IPV6 =
            new KeyValuePair<string, int?>("ID_PBBAPNProtocol_Lov_IPV4IPV6", 2);
    }

    /// <summary>
    /// Uses the same three ordinals as PBBAPNProtocol_Lov, lining up with
    /// Definitions.TELTERARoamingProtocol, whose position 0 is "IP".
    /// </summary>
    [Serializable]
    public sealed class TELTERARoamingProtocol_Lov
    {
        public static KeyValuePair<string, int?> ID_TELTERARoamingProtocol_Lov_IPV4 =
            new KeyValuePair<string, int?>("ID_TELTERARoamingProtocol_Lov_IPV4", 0);
        public static KeyValuePair<string, int?> ID_TELTERARoamingProtocol_Lov_IPV6 =
            new KeyValuePair<string, int?>("ID_TELTERARoamingProtocol_Lov_IPV6", 1);
        public static KeyValuePair<string, int?> ID_TELTERARoamingProtocol_Lov_IPV4IPV6 =
            new KeyValuePair<string, int?>("ID_TELTERARoamingProtocol_Lov_IPV4IPV6", 2);
    }
}
