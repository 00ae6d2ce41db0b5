/*
 * Describes the XML tree that XmlSerializer writes for a device configuration. A ConfigurationSet
 * root holds a Configuration element, which holds the DeviceWide, Buttons (EmergencyButton, P1,
 * P2), Video and Photo sections and an Activities list. ConfigBuilder.Build starts from an empty
 * set and fills each section's string properties by reflection, taking each value from the record
 * field of the same name. It adds an Emergency activity when that bool field is true, then
 * serializes the tree. Properties left null are not written, so the file holds only the settings
 * the record has.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TELTERA.DeviceConfig.Serializers
{
    /// <summary>
    /// The SiSeries configuration file of a TELTERA device. Every setting is a string property
    /// named after its SiSeries field and holds the device text of the value (for a list field,
    /// the entry of Definitions at the choice's position). Activities name the events that are
    /// switched on (e.g. "Emergency").
    /// </summary>
    [XmlRoot("ConfigurationSet")]
    public class ConfigurationSet
    {
        /// <summary>
        /// Created by the initializer, as are all the sections below, so Build can fill them
        /// without null checks.
        /// </summary>
        public DeviceConfiguration Configuration { get; set; } = new DeviceConfiguration();
    }

    public class DeviceConfiguration
    {
        public DeviceWideSettings DeviceWide { get; set; } = new DeviceWideSettings();

        public ButtonSettings Buttons { get; set; } = new ButtonSettings();

        public VideoSettings Video { get; set; } = new VideoSettings();

        public PhotoSettings Photo { get; set; } = new PhotoSettings();

        /// <summary>
        /// Each entry becomes an Activity element inside Activities. Build adds at most one, with
        /// Event set to Emergency and Action left null, so the Action attribute is omitted.
        /// </summary>
        [XmlArrayItem("Activity")]
        public List<ConfigActivity> Activities { get; set; } = new List<ConfigActivity>();
    }

    public class ConfigActivity
    {
        [XmlAttribute]
        public string Event { get; set; }

        [XmlAttribute]
        public string Action { get; set; }
    }

    /// <summary>
    /// Each property name is both the record field name that Build looks up and the XML element
    /// name, so renaming a property changes both.
    /// </summary>
    public class DeviceWideSettings
    {
        public string PairedRadioType { get; set; }
        public string PairedRadioConnectionType { get; set; }
        public string PairedRadioConnectionTypeWiredSelectable { get; set; }
        public string PairedRadioConnectionTypeBluetoothSelectable { get; set; }
        public string PairedRadioConnectionTypeStandaloneSelectable { get; set; }
        public string DeviceDistributionType { get; set; }
        public string AllLEDs { get; set; }
        public string AudioRecording { get; set; }
        public string CovertMode { get; set; }
        public string Timestamp { get; set; }
        public string Messaging { get; set; }
        public string StatusApplication { get; set; }
        public string PrivateCallTelephonyKeypad { get; set; }
        public string MCS { get; set; }
        public string AdhocUpload { get; set; }
        public string SensorsConnectedToSiDevice { get; set; }
        public string EnableCollaborativeCovert { get; set; }
        public string IncidentTimeout { get; set; }
        public string MinimumThreatLevel { get; set; }
        public string EnableMainSpeakerAudio { get; set; }
        public string EnableVibratorInCovertMode { get; set; }
        public string EnableTonesInCovertMode { get; set; }
        public string EnableLedsInCovertMode { get; set; }
    }

    /// <summary>
    /// Build fills EmergencyButton, P1 and P2 directly rather than this holder, since the holder's
    /// properties are sections, not strings.
    /// </summary>
    public class ButtonSettings
    {
        public EmergencyButtonSettings EmergencyButton { get; set; } = new EmergencyButtonSettings();

        public P1ButtonSettings P1 { get; set; } = new P1ButtonSettings();

        public P2ButtonSettings P2 { get; set; } = new P2ButtonSettings();
    }

    public class EmergencyButtonSettings
    {
        public string EmergencyShortPress { get; set; }
        public string EmergencyLongPress { get; set; }
    }

    public class P1ButtonSettings
    {
        public string P1ShortPress { get; set; }
        public string P1LongPress { get; set; }
    }

    public class P2ButtonSettings
    {
        public string P2ShortPress { get; set; }
        public string P2LongPress { get; set; }
    }

    public class VideoSettings
    {
        public string EnableAudioWhileRecordingVideo { get; set; }
        public string Resolution { get; set; }
        public string PreBuffering { get; set; }
        public string PreBufferingAudio { get; set; }
        public string UserEnabledVideoPreBuffering { get; set; }
        public string UserEnabledVideoPreBufferingDefault { get; set; }
    }

    /// <summary>
    /// The record's fields share one flat namespace, so two sections with a same-named property
    /// would take the same value; all property names across these sections differ.
    /// </summary>
    public class PhotoSettings
    {
        public string PhotoCapture { get; set; }
        public string Size { get; set; }
        public string Encoding { get; set; }
    }
}
