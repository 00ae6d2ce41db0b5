/*
 * Editor page derived from RMSetEditor whose constructor does nothing beyond loading the layout
 * declared in its XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Roam.xaml
    /// </summary>
    public partial class Roam : RMSetEditor
    {
        public Roam()
        {
            // Without this call, the elements declared in the markup are never created.
            InitializeComponent();
        }
    }
}
