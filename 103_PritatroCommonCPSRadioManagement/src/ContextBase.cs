using System;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Base for dialog contexts. ContextBundle carries the node state for this one context object.
    /// </summary>
    [Serializable]
    public abstract class ContextBase : UIModelBase, IContext
    {
        /// <summary>
        /// Get/Set the context bundle which contain the node state for one Context object
        /// </summary>
        public ContextBundle ContextBundle { get; set; }
    }
}
