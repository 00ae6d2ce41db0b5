/*
 * Code-behind for the CapacityPlusDataList view, an RMSetEditor subclass with no logic beyond
 * loading its markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CapacityplusDataList.xaml
    /// </summary>
    public partial class CapacityPlusDataList : RMSetEditor
    {
        public CapacityPlusDataList()
        {
            // Builds the element tree from the matching XAML file for this instance.
            InitializeComponent();
        }
    }
}
