using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// ActiveSetChanging event args.
    /// </summary>
    public class ActiveSetChangingEventArgs : EventArgs
    {
        /// <summary>
        /// Set to true to ask that the change to NewSet be cancelled.
        /// </summary>
        public bool IsCancelled { get; set; }
        /// <summary>
        /// Set which active set is being changed to.
        /// </summary>
        public Set NewSet { get; set; }
    }
}
