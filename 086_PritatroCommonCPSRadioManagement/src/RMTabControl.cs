/*
 * Derives a TabControl that differs from the base only in which default style it receives.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// RMTabControl class.
    /// </summary>
    public class RMTabControl : TabControl
    {
        #region Constructors

        /// <summary>
        ///  Initializes static members.
        /// </summary>
        static RMTabControl()
        {
            // Keys default style lookup on RMTabControl, so a theme style for this type applies.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(RMTabControl), new FrameworkPropertyMetadata(typeof(RMTabControl)));
        }

        #endregion Constructors
    }
}
