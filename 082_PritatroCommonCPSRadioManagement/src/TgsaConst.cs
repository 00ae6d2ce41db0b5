using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Names used when reading TGSA records from the contacts of a configuration.
    /// </summary>
    internal static class TgsaConst
    {
        /// <summary>
        /// The top-level set that is offered for selection.
        /// </summary>
        public const string DependSetName = "PCRContacts";

        /// <summary>
        /// A child record set of each contact, and the one whose rows supply the talkgroup IDs.
        /// </summary>
        public const string DependEmbeddedSetName = "DigitalCalls";

        public const string TalkgroupIDFieldName = "DU_CALLLSTID";

        public const string TalkgroupAliasFieldName = "ContactName";

        /// <summary>
        /// Not read by the code shown.
        /// </summary>
        public static readonly KeyValuePair<string, string> DependFieldNameValuePair = new KeyValuePair<string, string>("DU_CALLTYPE", "GRPCALL");
    }
}
