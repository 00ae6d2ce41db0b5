namespace TALVINOR.RadioFeatures.Constraints.PhoneSystem.Assist
{
    /// <summary>
    /// What the constraints read through PhoneSystemFields.
    /// </summary>
    internal interface IPhoneSystemFields
    {
        bool PreCallEnabled();
    }
}
