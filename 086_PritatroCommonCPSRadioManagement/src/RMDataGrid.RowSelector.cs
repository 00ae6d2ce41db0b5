/*
 * Gives RMDataGrid its row selector, built around the grid itself when the constructor asks for
 * one.
 */
using Pritatro.CommonCPS.RadioManagement.Controls.CustomControls.XamGridHelpers;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMDataGrid
    {
        internal RMDataGridRowSelector _rmDataGridRowSelector;

        partial void CreateRowSelector()
        {
            _rmDataGridRowSelector = new RMDataGridRowSelector(this);
        }
    }
}
