/*
 * Subclasses the WPF ProgressBar so that a default style keyed to RMProgressBar is applied instead
 * of the base control's.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMProgressBar : System.Windows.Controls.ProgressBar
    {
        static RMProgressBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMProgressBar), new FrameworkPropertyMetadata(typeof(RMProgressBar)));
        }
        public RMProgressBar()
        {

        }
    }
}
