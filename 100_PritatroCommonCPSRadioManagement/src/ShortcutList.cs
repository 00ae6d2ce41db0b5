/*
 * An RMSetEditor whose content is declared entirely in markup loaded at construction.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for ShortcutList.xaml
    /// </summary>
    public partial class ShortcutList : RMSetEditor
    {
        public ShortcutList()
        {
            // The WPF build generates this loader from the markup.
            InitializeComponent();
        }
    }
}
