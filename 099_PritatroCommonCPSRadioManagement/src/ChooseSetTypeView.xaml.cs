/*
 * Code-behind for the set-type chooser control; it only loads the layout defined in markup.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// Interaction logic for ChooseSetTypeView.xaml
    /// </summary>
    public partial class ChooseSetTypeView : UserControl
    { 
        public ChooseSetTypeView()
        {
            InitializeComponent();
        }
    }
}
