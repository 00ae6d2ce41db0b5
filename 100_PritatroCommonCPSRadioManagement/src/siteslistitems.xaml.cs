/*
 * An RMSetEditor view with no logic of its own beyond loading XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    public partial class SitesListItems : RMSetEditor
    {
        public SitesListItems()
        {
            InitializeComponent();
        }
    }
}
