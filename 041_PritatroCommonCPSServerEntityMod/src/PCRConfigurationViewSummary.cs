/*
 * Declares a configuration summary subtype with no added members. The base type lists it as a
 * known type, so it serializes where the base is declared.
 */
#region using

using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRConfigurationViewSummary
        : ConfigurationViewSummary
    {
    }
}
