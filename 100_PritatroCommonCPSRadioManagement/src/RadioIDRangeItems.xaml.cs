/*
 * WPF code-behind for an RMSetEditor subclass. Its only runtime work is loading its markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for RadioIDRangeItems.xaml
    /// </summary>
    public partial class RadioIDRangeItems : RMSetEditor
    {
        public RadioIDRangeItems()
        {
            // This generated method parses the XAML and connects named elements to their fields.
            InitializeComponent();
        }
    }
}
