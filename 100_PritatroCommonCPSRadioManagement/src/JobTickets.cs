/*
 * Editor class derived from RMSetEditor whose only code is a constructor that loads its XAML
 * layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for JobTickets.xaml
    /// </summary>
    public partial class JobTickets : RMSetEditor
    {
        public JobTickets()
        {
            InitializeComponent();
        }
    }
}
