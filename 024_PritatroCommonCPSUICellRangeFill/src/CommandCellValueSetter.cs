using Infragistics.Windows.DataPresenter;
using System;
using System.Windows.Input;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    /// <summary>
    /// Sets a cell the way an edit in the grid does: the edit-mode-started command is told before
    /// the value changes and the edit-mode-ended command saves it, each with the parameter
    /// {data item, field name} that the grid's edit behaviours send. A write with notification
    /// suppressed skips the started command; an uncommitted write skips the ended command.
    /// </summary>
    public class CommandCellValueSetter : CellValueSetterBase
    {
        private readonly ICommand editModeStartedCommand;
        private readonly ICommand editModeEndedCommand;

        public CommandCellValueSetter(ICommand editModeStartedCommand, ICommand editModeEndedCommand, ICellEditabilityResolver editabilityResolver)
            : base(editabilityResolver)
        {
            this.editModeStartedCommand = editModeStartedCommand;
            this.editModeEndedCommand = editModeEndedCommand;
        }

        public override bool CanSetValue(Cell cell, object value)
        {
            return IsEditable(cell);
        }

        public override void SetValue(Cell cell, object value, bool supressNotification, bool commit, bool refresh)
        {
            if (!CanSetValue(cell, value))
            {
                throw new InvalidOperationException("The cell can't be edited");
            }

            object[] parameter = { cell.Record.DataItem, cell.Field.Name };
            if (!supressNotification)
            {
                editModeStartedCommand?.Execute(parameter);
            }

            cell.Value = value;
            if (commit)
            {
                editModeEndedCommand?.Execute(parameter);
            }
        }

        public override bool TrySetValue(Cell cell, object value, bool supressNotification, bool commit, bool refresh, out Exception ex)
        {
            ex = null;
            try
            {
                SetValue(cell, value, supressNotification, commit, refresh);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
                return false;
            }
        }
    }
}
