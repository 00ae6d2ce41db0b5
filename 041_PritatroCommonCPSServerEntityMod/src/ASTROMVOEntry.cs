namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Astro MVO entry data
    /// </summary>
    [DataContract]
    public class ASTROMVOEntry : MVOEntry
    {
        /// <summary>
        /// Flash Code
        /// </summary>
        [DataMember]
        public string FlashCode { get; set; }
    }
}
