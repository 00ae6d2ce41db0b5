using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The ListBox of defined style.
    /// </summary>
    public class RMListBox : ListBox
    {
        #region Constructors

        /// <summary>
        /// Initializes static members of the RMListBox class.
        /// </summary>
        static RMListBox()
        {
            // Points the default style key at this type, so WPF uses the theme style keyed
            // RMListBox, not the ListBox one.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(RMListBox), new FrameworkPropertyMetadata(typeof(RMListBox)));
        }
        #endregion Constructors
    }
}
