namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Checks a whole TGSA record and throws when it is invalid.
    /// </summary>
    internal interface ITgsaRecordModelValidator
    {
        void Validate();
    }
}
