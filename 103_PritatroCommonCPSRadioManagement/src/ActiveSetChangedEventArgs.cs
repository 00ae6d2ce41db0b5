/*
 * Event data carrying the set that was active before a change and the set that replaced it.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ActiveSetChangedEventArgs : EventArgs
    {
        public ActiveSetChangedEventArgs(Set oldSet, Set newSet)
        {
            OldSet = oldSet;
            NewSet = newSet;
        }

        public Set OldSet { get; set; }
        public Set NewSet { get; set; }
    }
}
