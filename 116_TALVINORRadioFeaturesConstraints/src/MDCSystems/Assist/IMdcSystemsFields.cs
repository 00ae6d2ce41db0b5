namespace TALVINOR.RadioFeatures.Constraints.MDCSystems.Assist
{
    using BL.Core.Interface;

    /// <summary>
    /// What the constraints read through MdcSystemsFields.
    /// </summary>
    internal interface IMdcSystemsFields
    {
        bool IsSelectedRevertChannelValid(IRecord record, bool checkSignalingSystemIsMDCSystems = false);
    }
}
