/*
 * Code-behind for the AutoAcknowledges view, an RMSetEditor subclass whose constructor only loads
 * its XAML markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for AutoAcknowledges.xaml
    /// </summary>
    public partial class AutoAcknowledges : RMSetEditor
    {
        public AutoAcknowledges()
        {
            // Builds the element tree from AutoAcknowledges.xaml.
            InitializeComponent();
        }
    }
}
