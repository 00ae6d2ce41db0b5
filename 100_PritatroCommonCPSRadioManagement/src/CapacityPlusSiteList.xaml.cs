/*
 * Code-behind for the CapacityPlusSiteList view, an RMSetEditor subclass whose constructor does
 * nothing but load markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CapacityPlusSiteList.xaml
    /// </summary>
    public partial class CapacityPlusSiteList : RMSetEditor
    {
        public CapacityPlusSiteList()
        {
            // Creates the elements declared in CapacityPlusSiteList.xaml for this instance.
            InitializeComponent();
        }
    }
}
