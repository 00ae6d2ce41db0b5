using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summary row of a TELTERA radio, stored in its own table (see DBUpgradeProcessInfo); it
    /// adds no column to RadioSummary.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class TELTERARadioSummary : RadioSummary
    {
    }
}
