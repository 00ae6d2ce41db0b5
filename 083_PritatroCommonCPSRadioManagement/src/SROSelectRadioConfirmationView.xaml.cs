/*
 * Code-behind for the select-radio confirmation view; the constructor only loads the XAML-defined
 * content and adds no logic of its own.
 */
using System.Windows.Controls;

using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SROSelectRadioConfirmationView.xaml
    /// </summary>
    public partial class SROSelectRadioConfirmationView : UserControl
    {
        public SROSelectRadioConfirmationView()
        {
            InitializeComponent();
        }

    }

}
