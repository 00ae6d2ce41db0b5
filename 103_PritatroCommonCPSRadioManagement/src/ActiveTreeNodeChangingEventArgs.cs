/*
 * Event data that carries the tree node about to become active, with a flag for cancelling the
 * switch.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ActiveTreeNodeChangingEventArgs : EventArgs
    {
        public bool IsCancelled { get; set; }

        public TreeViewNode NewTreeViewNode { get; set; }
    }
}
