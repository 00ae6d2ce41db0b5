/*
 * Construction-only code-behind; layout and any bindings sit in the paired markup.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for SensorSettings.xaml
    /// </summary>
    public partial class SensorSettings : RMSetEditor
    {
        public SensorSettings()
        {
            // Must run before any named element is touched.
            InitializeComponent();
        }
    }
}
