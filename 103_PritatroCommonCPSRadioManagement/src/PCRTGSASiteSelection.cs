namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A named set of sites of a PCR (DMR3) system that talkgroup site association (TGSA)
    /// records share.
    /// </summary>
    public class PCRTGSASiteSelection : UIModelBase
    {
        public string SiteSelName { get; set; }
    }
}
