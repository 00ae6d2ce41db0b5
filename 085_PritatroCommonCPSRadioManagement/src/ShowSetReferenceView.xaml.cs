/*
 * Code-behind for the popup that warns about set references; it only loads the XAML, and the
 * proceed command is in ShowSetReferenceViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// ShowSetReferenceView.xaml 的交互逻辑
    /// </summary>
    public partial class ShowSetReferenceView : UserControl
    {

        public ShowSetReferenceView()
        {
            InitializeComponent();
        }
    }
}
