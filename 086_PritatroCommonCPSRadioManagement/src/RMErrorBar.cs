/*
 * A user control that exposes one string dependency property, Error, which the control's markup
 * can bind to and display; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMErrorBar.xaml
    /// </summary>
    public partial class RMErrorBar : UserControl
    {
        public static readonly DependencyProperty ErrorProperty = DependencyProperty.Register("Error", typeof(string),
            typeof(RMErrorBar));

        public string Error
        {
            get { return (string)GetValue(ErrorProperty); }
            set { SetValue(ErrorProperty, value); }
        }

        public RMErrorBar()
        {
            InitializeComponent();
        }

    }
}
