/*
 * WPF user control whose visual content is defined in its XAML markup; this code-behind only loads
 * that markup when the control is constructed.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.Events;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Interaction logic for LicenseStatusView.xaml
    /// </summary>
    public partial class LicenseStatusView :UserControl
    {
        public LicenseStatusView()
        {
            // Loads the XAML-defined content and connects its named elements, so any code that
            // touches those elements must come after this call.
            InitializeComponent();
        }
    }
}
