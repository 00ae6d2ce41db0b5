/*
 * Subclasses the Infragistics date-time input so that WPF applies a default style keyed to
 * RMDateInput rather than the base editor's style.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMDateInput : Infragistics.Controls.Editors.XamDateTimeInput
    {
        static RMDateInput()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMDateInput), new FrameworkPropertyMetadata(typeof(RMDateInput)));
        }
        public RMDateInput()
        {

        }
    }
}
