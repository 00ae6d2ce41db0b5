/*   DESCRIPTION

    These classes are serializable from DNG side
*/
using System;
using System.Runtime.Serialization;

namespace SSLMangrComp
{
    /// <summary>
    /// States for Notification from C#
    /// </summary>
    [DataContract]
    public enum RequestEvent
    {
        /// <summary>
        /// Unknown state
        /// </summary>
        [EnumMember]
        Unknown,
        /// <summary>
        /// Ack - response from PN
        /// </summary>
        [EnumMember]
        Ack,
        /// <summary>
        /// Presence - response from PN to indicate entity is back in AOR or entity is heard on channel
        /// </summary>
        [EnumMember]
        Presence,

        /// <summary>
        /// Absence - response from PN to indicate entity is out of AOR or left AOR or no emession since some time.
        /// </summary>
        [EnumMember]
        Absence
    }

    /// <summary>
    /// Class come with PN
    /// </summary>
    [Serializable]
    [DataContract]
    public class PresenceNotification
    {
        /// <summary>
        /// Set to Pending by the C# layer when an Enroll or Cancel message is sent to PN.
        ///     When the Enroll Ack or Cancel Ack is received from PN, it will be set to
        ///     Enrolled or Cancelled, respectively.  By default, it is set to the empty string
        ///     by the C# Layer.  Eventually, this data member will contain 'presence info',
        ///     'absence info', or some other notification value sent by the PN.
        /// </summary>
        [DataMember]
        public string SubscriptionState;

        /// <summary>
        /// Entity type, obtained from C# layer
        /// </summary>
        [DataMember]
        public string EntityType;

        /// <summary>
        /// DeviceID (the device we are subsribed to), obtained from the C# layer
        /// </summary>
        [DataMember]
        public string DeviceId;

        /// <summary>
        /// The device IP address, obtained from the C# layer
        /// </summary>
        [DataMember]
        public string IPAddr;

        /// <summary>
        /// The event type, obtained from the C# layer.
        /// </summary>
        [DataMember]
        public RequestEvent EventValue;

        /// <summary>
        ///  Present or Absent, obtained from the C# layer
        /// </summary>
        [DataMember]
        public PresenceState PresenceState;

        /// <summary>
        /// Constructor for PN
        /// </summary>
        public PresenceNotification()
        {
            // Every field starts non-null so a new notification serializes with empty strings and
            // Unknown values. SendPresenceNotification relies on this for any parameter that a
            // packet does not carry.
            SubscriptionState = string.Empty;
            EntityType = string.Empty;
            DeviceId = string.Empty;
            IPAddr = string.Empty;
            // Unknown is the first member of RequestEvent, so this also matches the default value
            // of an unset field.
            EventValue = RequestEvent.Unknown;
            PresenceState = PresenceState.Unknown;
        }
    }
}
