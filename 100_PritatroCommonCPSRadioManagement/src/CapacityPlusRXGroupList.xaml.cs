/*
 * Code-behind for the CapacityPlusRXGroupList view, an RMSetEditor subclass that only loads its
 * XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    ///CapacityPlusRXGroupList.xaml
    /// </summary>
    public partial class CapacityPlusRXGroupList : RMSetEditor
    {
        public CapacityPlusRXGroupList()
        {
            // Named elements from the markup exist only after this call.
            InitializeComponent();
        }

    }
}
