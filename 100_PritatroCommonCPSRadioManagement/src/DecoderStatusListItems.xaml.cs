/*
 * Code-behind whose constructor only builds the XAML-defined layout of this RMSetEditor-derived
 * view.
 */
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.SetLibrary;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    public partial class DecoderStatusListItems : RMSetEditor
    {
        public DecoderStatusListItems()
        {
            InitializeComponent();
        }
    }
}
