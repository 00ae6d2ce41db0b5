using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.PrivacyKey
{
    /// <summary>
    /// The dialog of AddPrivacyKeyViewModel in its plainest form: the new key's ID, alias and value, OK and Cancel.
    /// </summary>
    public partial class AddPrivacyKeyView : UserControl
    {
        public AddPrivacyKeyView()
        {
            InitializeComponent();
        }
    }
}
