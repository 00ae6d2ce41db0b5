/*
 * Code-behind for a XAML-defined editor control derived from RMSetEditor; construction only loads
 * its markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for ControlButtons.xaml
    /// </summary>
    public partial class ControlButtons : RMSetEditor
    {
        public ControlButtons()
        {
            // Loads the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
