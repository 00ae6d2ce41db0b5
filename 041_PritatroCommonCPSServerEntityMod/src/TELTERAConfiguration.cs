using System;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Adds nothing to Configuration; it exists so TELTERA configurations are a distinct type.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERAConfiguration : Configuration
    {
        public TELTERAConfiguration() : base()
        {
        }
    }
}
