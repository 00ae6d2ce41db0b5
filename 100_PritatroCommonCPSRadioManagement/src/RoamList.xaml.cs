/*
 * RMSetEditor subclass whose constructor only loads the layout declared in its XAML file.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for RoamList.xaml
    /// </summary>
    public partial class RoamList : RMSetEditor
    {
        public RoamList()
        {
            // Named elements stay null until this call has loaded the markup.
            InitializeComponent();
        }
    }
}
