/*
 * Code-behind for the set-type chooser view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public partial class ChooseSetTypeView : UserControl
    {

        public ChooseSetTypeView()
        {
            InitializeComponent();
        }
    }
}
