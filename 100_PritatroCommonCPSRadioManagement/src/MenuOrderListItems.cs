/*
 * Code-behind with no logic of its own beyond the RMSetEditor base and markup.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MenuOrderListItems.xaml
    /// </summary>
    public partial class MenuOrderListItems : RMSetEditor
    {
        public MenuOrderListItems()
        {
            // Creates the markup's elements.
            InitializeComponent();
        }
    }
}
