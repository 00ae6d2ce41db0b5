using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The cell editor of the set grids. It holds the field of the cell as its value and shows it
    /// through the display and edit templates that the grid field's style sets, which host the
    /// field editors.
    /// </summary>
    public class CustomValueEditor : ValueEditor
    {
    }
}
