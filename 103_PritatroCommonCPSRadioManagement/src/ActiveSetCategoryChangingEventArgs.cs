/*
 * Event data that carries the set category about to become active, with a flag for cancelling the
 * switch.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ActiveSetCategoryChangingEventArgs : EventArgs
    {
        public bool IsCancelled { get; set; }

        public SetCategory NewSetCategory { get; set; }
    }
}
