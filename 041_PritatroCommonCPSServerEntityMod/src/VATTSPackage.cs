using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A voice announcement package, as the VA package processors build it.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class VAPackage : PCRPackage
    {
    }

    /// <summary>
    /// A text-to-speech package, as the TTS package processors build it.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class TTSPackage : PCRPackage
    {
    }
}
