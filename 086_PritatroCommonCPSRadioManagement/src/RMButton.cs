using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Button of defined style.
    /// </summary>
    public class RMButton : Button
    {
        #region Constructors

        /// <summary>
        /// Initializes static members of the RMButton class.
        /// </summary>
        static RMButton()
        {
            // Points the default style key at this type, so WPF uses the theme style keyed
            // RMButton, not the Button one.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(RMButton), new FrameworkPropertyMetadata(typeof(RMButton)));
        }

        #endregion Constructors
    }
}
