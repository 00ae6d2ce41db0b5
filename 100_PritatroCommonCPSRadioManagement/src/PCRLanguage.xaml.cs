/*
 * Code-behind for a XAML editor page deriving from RMSetEditor.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for PCRLanguage.xaml
    /// </summary>
    public partial class PCRLanguage : RMSetEditor
    {
        public PCRLanguage()
        {
            // Parses and applies the compiled markup for this page.
            InitializeComponent();
        }
    }
}
