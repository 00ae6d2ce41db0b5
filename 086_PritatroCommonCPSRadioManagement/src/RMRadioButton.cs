/*
 * Subclasses the WPF RadioButton so that a default style keyed to RMRadioButton is applied instead
 * of the base control's.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMRadioButton : System.Windows.Controls.RadioButton
    {
        static RMRadioButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMRadioButton), new FrameworkPropertyMetadata(typeof(RMRadioButton)));
        }
        public RMRadioButton()
        {

        }

    }
}
