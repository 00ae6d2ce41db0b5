/*
 * Suspended state: extra Suspend calls are ignored, checks are neither queued nor run, and Resume
 * re-enables checking.
 */
using Pritatro.Common.LegacyCustomException;
using System;

namespace BL.Core
{
    [Serializable]
    public class ConSuspendState : AbstractConState
    {
        public ConSuspendState(ConstraintManager cm)
            : base(cm)
        {
        }

        public override void Suspend()//Using for TS team
        {
        }

        public override void Resume()
        {
            cm.SetState(new ConEnableState(cm));
        }
    }
}
