/*
 * Code-behind for the CapacityPlusSiteListItems view, an RMSetEditor subclass adding no logic
 * beyond its markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CapacityPlusSiteListItems.xaml
    /// </summary>
    public partial class CapacityPlusSiteListItems : RMSetEditor
    {
        public CapacityPlusSiteListItems()
        {
            // Loads CapacityPlusSiteListItems.xaml; named elements are usable only after this
            // returns.
            InitializeComponent();
        }
    }
}
