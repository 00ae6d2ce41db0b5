namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems.Assist
{
    /// <summary>
    /// What the constraints read through SignalingSystemsFields.
    /// </summary>
    internal interface ISignalingSystemsFields
    {
        bool FiveToneEmergencyAlarmTypeEquals(params string[] values);
    }
}
