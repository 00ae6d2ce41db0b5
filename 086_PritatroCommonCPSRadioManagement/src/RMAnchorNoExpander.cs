using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A group heading that, unlike RMAnchor, does not fold: it shows its Caption. RMSetEditor
    /// files the field editors after it under this caption.
    /// </summary>
    public class RMAnchorNoExpander : Label
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(RMAnchorNoExpander),
                new FrameworkPropertyMetadata(null, CaptionChangedCallback));

        private static void CaptionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var anchor = (RMAnchorNoExpander)d;
            anchor.Content = e.NewValue;
            anchor.SetValue(AutomationProperties.AutomationIdProperty, e.NewValue);
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }
}
