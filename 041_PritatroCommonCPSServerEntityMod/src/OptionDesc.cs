namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System.Runtime.Serialization;

    /// <summary>
    /// For service enhancement, this is a brief HOption, so that in customization file, service enhancement option id will be repeated.
    /// </summary>
    [DataContract]
    [System.Serializable()]
    public class OptionDesc : HOption
    {
        /// <summary>
        /// This option is for which professional personality attribute
        /// </summary>
        [DataMember]
        public string OptionFieldName { get; set; }
    }
}
