/*
 * Code-behind for the CapacityPlusVoiceList view, an RMSetEditor subclass whose constructor only
 * loads its XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CapacityPlusVoiceList.xaml
    /// </summary>
    public partial class CapacityPlusVoiceList : RMSetEditor
    {
        public CapacityPlusVoiceList()
        {
            // Creates the elements declared in CapacityPlusVoiceList.xaml before any other use.
            InitializeComponent();
        }
    }
}
