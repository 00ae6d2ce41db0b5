using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.OTAPKey
{
    /// <summary>
    /// The dialog of EditOTAPKeyViewModel in its plainest form: the key's ID, alias and value (masked until a new one is typed), OK and Cancel.
    /// </summary>
    public partial class EditOTAPKeyView : UserControl
    {
        public EditOTAPKeyView()
        {
            InitializeComponent();
        }
    }
}
