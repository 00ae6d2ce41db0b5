using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A site of a PCR (DMR3) system that SAC records can name as telephone gateway or
    /// recording site: its id, alias and selection type.
    /// </summary>
    public class PCRSACSelSite : UIModelBase
    {
        public Guid SiteUuid { get; set; }

        public string SiteAlias { get; set; }

        public SACSiteSelectionType SiteType { get; set; }
    }
}
