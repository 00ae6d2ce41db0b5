/*
 * Joins this editor's XAML layout to the RMSetEditor base through a partial class.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for OneTouchAccessItems.xaml
    /// </summary>
    public partial class OneTouchAccessItems : RMSetEditor
    {
        public OneTouchAccessItems()
        {
            // Runs before any use of named controls, since it is what assigns them.
            InitializeComponent();
        }
    }
}
