using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// ComboBox of the field editors and dialogs.
    /// </summary>
    public class RMComboBox : ComboBox
    {
    }
}
