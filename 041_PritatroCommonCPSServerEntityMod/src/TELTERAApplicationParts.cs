using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A shortcut of a TELTERA application, kept as a package of its own.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class TELTERAApplicationShortcut : TELTERAPackage
    {
    }

    /// <summary>
    /// A widget of a TELTERA application, kept as a package of its own.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class TELTERAApplicationWidget : TELTERAPackage
    {
    }
}
