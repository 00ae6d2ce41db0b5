/*
 * Code-behind for the AnalogCalls view, an RMSetEditor whose content comes entirely from
 * AnalogCalls.xaml.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for AnalogCalls.xaml
    /// </summary>
    public partial class AnalogCalls : RMSetEditor
    {
        public AnalogCalls()
        {
            // Loads that markup into this instance.
            InitializeComponent();
        }
    }
}
