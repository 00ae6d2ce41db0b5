/*
 * RMSetEditor subclass whose constructor only builds the controls declared in its XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for ScanItems.xaml
    /// </summary>
    public partial class ScanItems : RMSetEditor
    {
        public ScanItems()
        {
            // Loads the component's markup into this instance.
            InitializeComponent(); 
        }
    }
}
