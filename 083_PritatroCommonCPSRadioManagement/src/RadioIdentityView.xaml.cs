/*
 * WPF user control whose constructor builds its visual tree from the paired XAML markup.
 */
using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for RadioIdentityView.xaml
    /// </summary>
    public partial class RadioIdentityView : UserControl
    {
        public RadioIdentityView()
        {
            // Until this runs, the elements named in the markup are not yet created.
            InitializeComponent();
        }
    }
}
