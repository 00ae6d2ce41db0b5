/*
 * Wraps the inner element msiText and exposes two dependency properties: HiddenValue binds two-way
 * by default, and Mask's change callback copies each non-empty mask onto msiText.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMHiddenValueBox : UserControl
    {
        public RMHiddenValueBox()
        {
            InitializeComponent();
        }

        public HiddenValueInfo HiddenValue
        {
            get { return (HiddenValueInfo)GetValue(HiddenValueProperty); }
            set { SetValue(HiddenValueProperty, value); }
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        /// <summary>
        /// The default HiddenValueInfo is created once in the metadata, so every instance without
        /// its own value shares that object.
        /// </summary>
        public static readonly DependencyProperty HiddenValueProperty =
            DependencyProperty.Register("HiddenValue", typeof(HiddenValueInfo), typeof(RMHiddenValueBox),
            new FrameworkPropertyMetadata(new HiddenValueInfo(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(RMHiddenValueBox),
            new FrameworkPropertyMetadata(MaskPropertyChangedCallback));

        private static void MaskPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var value = e.NewValue?.ToString();
            // A null or empty mask is ignored, so msiText keeps its previous mask.
            if (!string.IsNullOrEmpty(value))
            {
                // The property is registered on RMHiddenValueBox, so sender is that control.
                var control = sender as RMHiddenValueBox;
                control.msiText.Mask = value;
            }
        }

        /// <summary>
        /// This hides the inherited Focus, so calls through an RMHiddenValueBox reference send
        /// focus to msiText.
        /// </summary>
        public void Focus()
        {
            this.msiText.Focus();
        }
    }
}
