/*
 * Supplies the code-behind half of a XAML-defined editor built on RMSetEditor.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for NumberKeyQuickContactAccessItems.xaml
    /// </summary>
    public partial class NumberKeyQuickContactAccessItems : RMSetEditor
    {
        public NumberKeyQuickContactAccessItems()
        {
            // Loads the markup; fields for named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
