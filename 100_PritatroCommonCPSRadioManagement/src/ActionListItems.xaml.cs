/*
 * Declares another RMSetEditor subclass, whose constructor does nothing beyond building the
 * controls declared in its XAML markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for ActionListItems.xaml
    /// </summary>
    public partial class ActionListItems : RMSetEditor
    {
        public ActionListItems()
        {
            InitializeComponent();
        }
    }
}
