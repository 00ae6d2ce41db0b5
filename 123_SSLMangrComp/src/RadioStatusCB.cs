/*
 * Error categories, error and presence callback signatures, and the presence states shared across
 * the library.
 */
#region using

using System;
using System.Runtime.InteropServices;

#endregion

namespace SSLMangrComp
{
    [ComVisible(true)]
    public enum ErrorCategory
    {
        /// <summary>
        /// Categories are cast to uint when stored in an error report's ErrCat.
        /// </summary>
        InternalError = 100,
        LinkEstablishmentError = 200,
        ProtocolError = 300,
        CertificateError = 400
    }

    public delegate void ReportOnError_CallBack(ref ErrorReport ErrorRep);

    public delegate void PresenceInfo_CallBack(ref PresenceNotification Pn);

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public enum PresenceState
    {
        /// <summary>
        /// Values come from PNConstants so that the enum and the constants agree;
        /// RADIO_STATUS_TIMEOUT has no member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Unknown = PNConstants.RADIO_STATUS_UNKNOWN,
        [System.Runtime.Serialization.EnumMember]
        Present = PNConstants.RADIO_STATUS_PRESENT,
        [System.Runtime.Serialization.EnumMember]
        Absent = PNConstants.RADIO_STATUS_ABSENT
    }
}
