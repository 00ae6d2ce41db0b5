using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The node state kept for one context object (ContextBase.ContextBundle).
    /// </summary>
    [Serializable]
    public class ContextBundle
    {
    }
}
