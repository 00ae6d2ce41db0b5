/*
 * Partial WPF class derived from RMSetEditor whose construction does nothing but load its
 * XAML-declared content.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;
using System.Windows.Controls;


namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Security.xaml
    /// </summary>
    public partial class Security : RMSetEditor
    {
        public Security()
        {
            // Parses the XAML so its elements exist before the editor is used.
            InitializeComponent();
        }
    }
}
