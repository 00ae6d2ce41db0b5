using System.Collections.Generic;
using ASK.Interface;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The select system key for CFS dialog's state (ShowSelectASKForCFSDialogRequestedEvent).
    /// </summary>
    public class SelectASKForCFSContext : ContextBase
    {
        /// <summary>
        /// The radios that need a system key.
        /// </summary>
        public IList<RadioBase> Radios { get; set; }

        /// <summary>
        /// The system key chosen for each radio so far.
        /// </summary>
        public Dictionary<RadioBase, ISystemKeyData> RadioASKMapping { get; } = new Dictionary<RadioBase, ISystemKeyData>();

        /// <summary>
        /// Whether the keys were confirmed (false when the dialog was cancelled).
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
