/*
 * An undoable task with an extra Commit step; it is the item type CommitManager queues.
 */
namespace Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo
{
    public abstract class CommitableTask : UndoableTask
    {
        public abstract void Commit();
    }
}
