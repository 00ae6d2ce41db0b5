using System;
using Pritatro.Common.LegacyCustomException;
using BL.Utility;
using System.Runtime.Serialization;

namespace BL.Core
{
    /// <summary>
    /// The KnownType attributes let serializers handle the concrete states behind the abstract
    /// type.
    /// </summary>
    [Serializable]
    [KnownType(typeof(ConDisableState))]
    [KnownType(typeof(ConEnableState))]
    [KnownType(typeof(ConSuspendState))]
    public abstract class AbstractConState
    {
        protected ConstraintManager cm;

        public AbstractConState(ConstraintManager cm)
        {
            this.cm = cm;
        }

        // Turn off the constraint checking
        public virtual void Disable()
        {
            // The state is switched before the queued checks are cleared.
            cm.SetState(new ConDisableState(cm));
            cm.Clear();
        }

        // turn on the constraint checking
        public virtual void Enable()
        {
            cm.SetState(new ConEnableState(cm));
        }

        // Suspend to do constraint checking, temporarily, and could check it at any time with resume
        public virtual void Suspend() // Using for TS team
        {
        }

        // Resume the checking state
        public virtual void Resume()
        {
        }

        /// <summary>
        /// By default nothing is queued or checked. Only the enabled state overrides this.
        /// </summary>
        public virtual void WillValidCheck(BLNode node, BLNode tigger)
        {
        }

        public virtual void ValidCheckImmediate(BLNode node, BLNode tigger)
        {
        }

        public virtual void CheckConstraints()
        {
        }

        /// <summary>
        /// States other than enabled never report pending checks.
        /// </summary>
        public virtual bool IsPendingChecking()
        {
            return false;
        }

    }
}
