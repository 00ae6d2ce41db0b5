using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// CheckBox of the field editors and dialogs.
    /// </summary>
    public class RMCheckBox : CheckBox
    {
    }
}
