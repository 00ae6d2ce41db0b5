using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement
{
    /// <summary>
    /// The dialog of SelectPreSharedKeyViewModel; the bindings come from the DataContext set by the host.
    /// </summary>
    public partial class SelectPreSharedKeyView : UserControl
    {
        public SelectPreSharedKeyView()
        {
            InitializeComponent();
        }
    }
}
