/*
 * Declares the radio values the constraints read: an integer network value, a volume range,
 * feature switches and the radio IP.
 */
namespace TALVINOR.RadioFeatures.Constraints.Radios.Assist
{
    /// <summary>
    /// What the constraints read through RadioFields.
    /// </summary>
    internal interface IRadioFields
    {
        int CAINetworkValue { get; }
        int MinVolumeLevel { get; }
        int MaxVolumeLevel { get; }
        bool RC_VOLADJTONEEN { get; }
        bool RD_WELCOMESCRNEN { get; }
        bool CR_LIGHTSEN { get; }
        bool FD_KEYPADLOCKOPTIONENABLE { get; }
        bool FD_DTMFCAPBL { get; }
        bool FD_PRVCPB { get; }
        bool FD_ENHPRVCPB { get; }
        bool BTFeatureBitChecked { get; }
        bool FD_OBCPB { get; }
        bool CTMSG_TXTMSGEN { get; }
        string RadioIP { get; }
        /// <summary>
        /// Power limits are decimals looked up per integer id, with one call for the minimum and
        /// one for the maximum.
        /// </summary>
        decimal GetMinPower(int id);
        decimal GetMaxPower(int id);
    }
}
