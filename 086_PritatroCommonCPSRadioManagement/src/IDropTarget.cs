using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Handles the target side of a drag: the feedback while dragging over it and the drop.
    /// </summary>
    public interface IDropTarget
    {
        void DragOver(DropInfo dropInfo, DragEventArgs e);

        void Drop(DropInfo dropInfo);
    }
}
