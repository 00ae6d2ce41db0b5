/*
 * A named filler of one FillOperation kind that tests a CellRangeFillParameter with CanExecute and
 * applies it with Execute.
 */
namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public interface ICellRangeFiller
    {
        string Name { get; }
        FillOperation Operation { get; }

        bool CanExecute(CellRangeFillParameter parameter);
        void Execute(CellRangeFillParameter parameter);
    }
}
