/*
 * Subclasses RMSetEditor and adds only a constructor, which builds the matching XAML-defined
 * controls via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for JobTicketsListItems.xaml
    /// </summary>
    public partial class JobTicketsListItems : RMSetEditor
    {
        public JobTicketsListItems()
        {
            InitializeComponent();
        }
    }
}
