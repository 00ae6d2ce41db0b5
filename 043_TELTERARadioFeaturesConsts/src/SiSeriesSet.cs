/*
 * Declares the setting key strings for Si-series devices as constants whose values equal their
 * names. Some keys, such as P1ShortPress or Resolution, share their text with a Definitions array,
 * whose positions line up with the ordinals of a _Lov class. Others, such as AllLEDs or
 * IncidentTimeout, have no such array.
 */
namespace TELTERA.RadioFeatures.Consts
{
    #region Si Series Consts

    [System.Serializable]
    public class SiSeriesSet
    {
        /// <summary>
        /// Each of these three keys has a Definitions array and a _Lov class on the same subject.
        /// </summary>
        public const string PairedRadioType = "PairedRadioType";
        public const string PairedRadioConnectionType = "PairedRadioConnectionType";
        public const string DeviceDistributionType = "DeviceDistributionType";

        /// <summary>
        /// None of the keys from here through EnableCollaborativeCovert names a Definitions array.
        /// </summary>
        public const string AllLEDs = "AllLEDs";
        public const string AudioRecording = "AudioRecording";
        public const string CovertMode = "CovertMode";
        public const string PhotoCapture = "PhotoCapture";
        public const string Timestamp = "Timestamp";
        public const string Messaging = "Messaging";
        public const string StatusApplication = "StatusApplication";
        public const string PrivateCallTelephonyKeypad = "PrivateCallTelephonyKeypad";
        public const string MCS = "MCS";
        public const string AdhocUpload = "AdhocUpload";
        public const string SensorsConnectedToSiDevice = "SensorsConnectedToSiDevice";
        /// <summary>
        /// These keys carry the words "Wired" and "Standalone", as the
        /// PairedRadioConnectionType_Lov keys do, rather than the "GCAI" and "None" text used in
        /// Definitions.
        /// </summary>
        public const string PairedRadioConnectionTypeWiredSelectable = "PairedRadioConnectionTypeWiredSelectable";
        public const string PairedRadioConnectionTypeBluetoothSelectable =
            "PairedRadioConnectionTypeBluetoothSelectable";

        public const string PairedRadioConnectionTypeStandaloneSelectable =
            "PairedRadioConnectionTypeStandaloneSelectable";

        public const string EnableCollaborativeCovert = "EnableCollaborativeCovert";

        /// <summary>
        /// IncidentTimeout has no Definitions array. The press keys that follow match Definitions
        /// arrays whose positions line up with EmergencyPress_Lov or P1Press_Lov.
        /// </summary>
        public const string IncidentTimeout = "IncidentTimeout";
        public const string EmergencyShortPress = "EmergencyShortPress";
        public const string EmergencyLongPress = "EmergencyLongPress";
        public const string P1ShortPress = "P1ShortPress";
        public const string P1LongPress = "P1LongPress";
        public const string P2ShortPress = "P2ShortPress";
        public const string P2LongPress = "P2LongPress";
        public const string EnableAudioWhileRecordingVideo = "EnableAudioWhileRecordingVideo";
        public const string Resolution = "Resolution";
        public const string PreBuffering = "PreBuffering";
        public const string PreBufferingAudio = "PreBufferingAudio";
        /// <summary>
        /// UserEnabledVideoPreBuffering has no Definitions array, but the Default key after it has
        /// one.
        /// </summary>
        public const string UserEnabledVideoPreBuffering = "UserEnabledVideoPreBuffering";
        public const string UserEnabledVideoPreBufferingDefault = "UserEnabledVideoPreBufferingDefault";

        public const string Emergency = "Emergency";
        public const string MinimumThreatLevel = "MinimumThreatLevel";
        public const string EnableMainSpeakerAudio = "EnableMainSpeakerAudio";
        public const string EnableVibratorInCovertMode = "EnableVibratorInCovertMode";
        public const string EnableTonesInCovertMode = "EnableTonesInCovertMode";
        public const string EnableLedsInCovertMode = "EnableLedsInCovertMode";
        /// <summary>
        /// Size holds the same text as SimpleTouchSet.Size. Size and Encoding match Definitions
        /// arrays that line up with PhotoSize_Lov and PhotoEncoding_Lov.
        /// </summary>
        public const string Size = "Size";
        public const string Encoding = "Encoding";
    }
    #endregion
}
