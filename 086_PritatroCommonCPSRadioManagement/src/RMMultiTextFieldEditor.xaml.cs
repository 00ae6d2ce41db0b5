/*
 * Code-behind for a sealed multi-text field editor whose content comes from XAML; its lock button
 * flips a boolean kept in the button's Tag.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMMultiTextFieldEditor.xaml
    /// </summary>
    public partial class RMMultiTextFieldEditor : RMSealedFieldEditor
    {
        #region Fields

        private static readonly Regex regexIpMask = new Regex(@"{number:\d-\d+}\.{number:\d-\d+}\.{number:\d-\d+}\.{number:\d-\d+}");

        private static readonly Regex regexIpAddress = new Regex(@"^(?:[0-9]{1,3}\.){3}[0-9]{1,3}$");

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RMMultiTextFieldEditor()
        {
            this.InitializeComponent();
        }

        #endregion

        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            RMButton btnLock = sender as RMButton;
            // sender must be an RMButton and its Tag must already hold a bool, or the unboxing
            // cast throws.
            btnLock.Tag = !(bool)btnLock.Tag;
        }
    }
}
