namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Checks one edited column of a SAC record; error gives the reason it is refused.
    /// </summary>
    internal interface ISacRecordColumnValidator
    {
        bool SACValidateResult(out string error);
    }
}
