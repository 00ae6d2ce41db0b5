namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Checks a whole SAC record and throws when it is invalid.
    /// </summary>
    internal interface ISacRecordModelValidator
    {
        void Validate();
    }
}
