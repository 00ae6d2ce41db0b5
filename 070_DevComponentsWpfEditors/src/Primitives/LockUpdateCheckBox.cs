using System.ComponentModel;
using System.Windows.Controls;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Check box shown in front of an editor's inputs when ShowCheckBox is set.
    /// </summary>
    [DesignTimeVisible(false)]
    public class LockUpdateCheckBox : CheckBox
    {
    }
}
