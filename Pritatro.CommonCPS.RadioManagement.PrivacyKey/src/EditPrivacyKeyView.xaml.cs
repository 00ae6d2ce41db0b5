using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.PrivacyKey
{
    /// <summary>
    /// The dialog of EditPrivacyKeyViewModel in its plainest form: the key's ID, alias and value (masked until a new one is typed), OK and Cancel.
    /// </summary>
    public partial class EditPrivacyKeyView : UserControl
    {
        public EditPrivacyKeyView()
        {
            InitializeComponent();
        }
    }
}
