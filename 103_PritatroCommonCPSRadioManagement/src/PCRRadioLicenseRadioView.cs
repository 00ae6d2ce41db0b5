namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A row of the PCR radio licence view (PcrRadioLicenseService fills it from a radio's feature
    /// summary).
    /// </summary>
    public class PCRRadioLicenseRadioView : RadioLicenseRadioViewBase
    {
    }
}
