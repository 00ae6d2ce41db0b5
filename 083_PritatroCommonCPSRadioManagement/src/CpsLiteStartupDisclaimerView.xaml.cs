/*
 * WPF user control whose layout is declared in its paired XAML markup.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for CpsLiteStartupDisclaimerView.xaml
    /// </summary>
    public partial class CpsLiteStartupDisclaimerView : UserControl
    {
        public CpsLiteStartupDisclaimerView()
        {
            // Builds the markup-declared content; skipping this call leaves the control empty.
            InitializeComponent();
        }
    }
}
