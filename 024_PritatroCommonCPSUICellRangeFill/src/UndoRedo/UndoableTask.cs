/*
 * Base for reversible steps: Do applies, Undo reverts, and ToString returns Description, which is
 * null unless set.
 */
namespace Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo
{
    public abstract class UndoableTask
    {
        public abstract void Do();
        public abstract void Undo();
        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
