using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The password input of the key and archive password dialogs, in its plainest form: a
    /// PasswordBox. No file shows a template or bindings of its own; the dialogs use its
    /// DataContext and events.
    /// </summary>
    public class RMPasswordBox : ContentControl
    {
        public RMPasswordBox()
        {
            Content = new PasswordBox();
        }
    }
}
