/*
 * Minimal code-behind: an RMSetEditor subclass whose content is declared in XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Phone.xaml
    /// </summary>
    public partial class Phone : RMSetEditor
    {
        public Phone()
        {
            // Instantiates the XAML-declared content of this editor.
            InitializeComponent();
        }
    }
}
