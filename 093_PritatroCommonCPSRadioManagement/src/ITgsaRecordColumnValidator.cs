namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Checks one edited column of a TGSA record; error gives the reason it is refused.
    /// </summary>
    internal interface ITgsaRecordColumnValidator
    {
        bool TGSAValidateResult(out string error);
    }
}
