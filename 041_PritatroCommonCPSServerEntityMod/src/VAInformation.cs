/*
 * VAInformation holds a VA type, a name and a URL. PCRVAInformation adds nothing, and
 * APXVAInformation adds a duration and a speaker name. None of the three carries data contract
 * attributes.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class VAInformation
    {
        public VAType VAType { get; set; }
        public string VAName { get; set; }
        public string URL { get; set; }
    }
    public class PCRVAInformation : VAInformation
    {
        
    }
    public class APXVAInformation : VAInformation
    {
        public int Duration { get; set; }
        public string SpeakerName { get; set; }
    }
}
