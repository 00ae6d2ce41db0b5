using System;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Passes on the static drag and drop requests of <see cref="DragDropExtention"/> whose sender
    /// is this tree, while the tree is loaded. DragDropExtention keeps the answer of its last
    /// subscriber, so one loaded tree at a time takes part in drag and drop.
    /// </summary>
    public partial class RMDataTree
    {
        public event DragDropExtention.DragDataRequestEventHandler DragDataRequest;

        public event DragDropExtention.AcceptDropRequestEventHandler AcceptDropRequest;

        public event EventHandler<DragDropExtention.TargetDroppedEventArgs> TargetDropped;

        partial void AttachDragDrop()
        {
            Loaded += (s, e) => Subscribe(true);
            Unloaded += (s, e) => Subscribe(false);
        }

        private void Subscribe(bool subscribe)
        {
            DragDropExtention.DragDataRequest -= OnDragDataRequest;
            DragDropExtention.AcceptDropRequest -= OnAcceptDropRequest;
            DragDropExtention.TargetDropped -= OnTargetDropped;
            if (subscribe)
            {
                DragDropExtention.DragDataRequest += OnDragDataRequest;
                DragDropExtention.AcceptDropRequest += OnAcceptDropRequest;
                DragDropExtention.TargetDropped += OnTargetDropped;
            }
        }

        private object OnDragDataRequest(object sender, DragDropExtention.DragDataRequestEventArgs e)
        {
            return sender == this && DragDataRequest != null ? DragDataRequest(this, e) : null;
        }

        private bool OnAcceptDropRequest(object sender, DragDropExtention.AcceptDropRequestEventArgs e)
        {
            return sender == this && AcceptDropRequest != null && AcceptDropRequest(this, e);
        }

        private void OnTargetDropped(object sender, DragDropExtention.TargetDroppedEventArgs e)
        {
            if (sender == this)
            {
                TargetDropped?.Invoke(this, e);
            }
        }
    }
}
