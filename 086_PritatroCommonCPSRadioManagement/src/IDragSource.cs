namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Handles the source side of a drag: whether it may start, and its start, drop and cancel.
    /// </summary>
    public interface IDragHandler
    {
        bool CanStartDrag(DragInfo dragInfo);

        void StartDrag(DragInfo dragInfo);

        void Dropped(DragInfo dropInfo);

        void DragCancelled();
    }

    /// <summary>
    /// An element's drag handler, as set on a drag source.
    /// </summary>
    public interface IDragSource : IDragHandler
    {
    }
}
