using System.ComponentModel;
using System.Windows.Controls;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Button placed in the input group of an editor.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditorButton : Button
    {
    }
}
