/*
 * RMSetEditor subclass; the generated half of this partial class supplies InitializeComponent,
 * which loads the XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    public partial class TalkgroupsListItems : RMSetEditor
    {
        public TalkgroupsListItems()
        {
            InitializeComponent();
        }
    }
}
