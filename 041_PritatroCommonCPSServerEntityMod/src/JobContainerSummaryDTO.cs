using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Client-side summary of a job container, sent by the server in job container events and
    /// lists. No caller reads a member of it yet, so it declares none.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JobContainerSummaryDTO
    {
    }
}
