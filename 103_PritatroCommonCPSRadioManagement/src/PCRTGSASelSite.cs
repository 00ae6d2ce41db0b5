namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A site of a PCR (DMR3) system that talkgroup site association (TGSA) records can name.
    /// </summary>
    public class PCRTGSASelSite : UIModelBase
    {
    }
}
