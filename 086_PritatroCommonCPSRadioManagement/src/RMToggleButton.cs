/*
 * A ToggleButton that looks up its default style by its own type key, so a theme can style it
 * separately from plain ToggleButtons.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMToggleButton : ToggleButton
    {
        static RMToggleButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RMToggleButton),
            new FrameworkPropertyMetadata(typeof(RMToggleButton)));
        }

        public RMToggleButton()
        {
        }
    }
}
