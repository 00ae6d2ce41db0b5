/*
 * Code-behind for the AESKeys view, an RMSetEditor subclass whose only logic is loading its XAML
 * markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for AESKeys.xaml
    /// </summary>
    public partial class AESKeys : RMSetEditor
    {
        public AESKeys()
        {
            // Builds the view from AESKeys.xaml.
            InitializeComponent();
        }
    }
}
