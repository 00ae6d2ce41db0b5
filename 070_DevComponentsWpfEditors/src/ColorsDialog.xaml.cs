/*
 * Runs a modal color-picking window around two dependency properties: CurrentColor, the starting
 * color (default White), and the nullable SelectedColor, the result read after OK. Each change of
 * SelectedColor repaints SelectedColorBrush and writes its channels to the Red, Green and Blue
 * IntegerInputs. The handlers for the three picker controls and for those inputs write back into
 * SelectedColor. OK and Cancel only set DialogResult, which closes the window shown by ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class ColorsDialog : Window
    {
        public ColorsDialog()
        {
            InitializeComponent();
        }

        #region CurrentColor
        /// <summary>
        /// The callback runs only on a real change, so setting White on a fresh dialog leaves
        /// CurrentColorBrush null.
        /// </summary>
        public static readonly DependencyProperty CurrentColorProperty = DependencyProperty.Register("CurrentColor", typeof(Color), typeof(ColorsDialog),
                                                                new UIPropertyMetadata(Colors.White,OnCurrentColorChanged));

        public Color CurrentColor
        {
            get { return (Color)GetValue(CurrentColorProperty); }
            set { SetValue(CurrentColorProperty, value); }
        }
        private static void OnCurrentColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ColorsDialog dlg = o as ColorsDialog;
            if (dlg != null)
                dlg.OnCurrentColorChanged((Color)e.OldValue, (Color)e.NewValue);
        }
        private bool _InitializingCurrentColor;
        /// <summary>
        /// Raises _InitializingCurrentColor so the channel handlers ignore the writes to the inputs
        /// below. The flag only gates those handlers, so a change event from ColorBlender1 still
        /// reaches ColorBlender1_SelectedColorChanged. The finally clears it even if a write
        /// throws.
        /// </summary>
        protected virtual void OnCurrentColorChanged(Color oldValue, Color newValue)
        {
            _InitializingCurrentColor = true;
            try
            {
                CurrentColorBrush = new SolidColorBrush(newValue);
                RedInput.Value = newValue.R;
                GreenInput.Value = newValue.G;
                BlueInput.Value = newValue.B;
                ColorBlender1.SelectedColor = newValue;
            }
            finally
            {
                _InitializingCurrentColor = false;
            }
        }
        private static readonly DependencyPropertyKey CurrentColorBrushPropertyKey = DependencyProperty.RegisterReadOnly("CurrentColorBrush", typeof(Brush), typeof(ColorsDialog), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CurrentColorBrushProperty = CurrentColorBrushPropertyKey.DependencyProperty;
        public Brush CurrentColorBrush
        {
            get { return (Brush)GetValue(CurrentColorBrushProperty); }
            internal set { SetValue(CurrentColorBrushPropertyKey, value); }
        }
        #endregion

        #region SelectedColor

        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorsDialog),
                                                                new UIPropertyMetadata(null, OnSelectedColorChanged));

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
        private static void OnSelectedColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ColorsDialog dlg = o as ColorsDialog;
            if (dlg != null)
                dlg.OnSelectedColorChanged((Color?)e.OldValue, (Color?)e.NewValue);
        }
        /// <summary>
        /// For a value, any channel handler an input write triggers finds its input equal to the
        /// matching channel and writes nothing, so no loop arises; for R 10, RedInputValueChanged
        /// compares 10 with 10.
        /// </summary>
        protected virtual void OnSelectedColorChanged(Color? oldValue, Color? newValue)
        {
            if (newValue == null)
            {
                SelectedColorBrush = null;
                RedInput.Value = null;
                GreenInput.Value = null;
                BlueInput.Value = null;
                return;
            }

            SelectedColorBrush = new SolidColorBrush(newValue.Value);
            RedInput.Value = newValue.Value.R;
            GreenInput.Value = newValue.Value.G;
            BlueInput.Value = newValue.Value.B;
        }

        private static readonly DependencyPropertyKey SelectedColorBrushPropertyKey = DependencyProperty.RegisterReadOnly("SelectedColorBrush", typeof(Brush), typeof(ColorsDialog), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectedColorBrushProperty = SelectedColorBrushPropertyKey.DependencyProperty;
        public Brush SelectedColorBrush
        {
            get { return (Brush)GetValue(SelectedColorBrushProperty); }
            internal set { SetValue(SelectedColorBrushPropertyKey, value); }
        }
        

        #endregion

        [System.Reflection.Obfuscation(Exclude = true)]
        public void ColorComb_SelectedColorChanged(object sender, RoutedEventArgs e)
        {
            // The picker handlers copy the picker's color straight into SelectedColor.
            SelectedColor = ColorComb1.SelectedColor;
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public void ColorBlender1_SelectedColorChanged(object sender, RoutedEventArgs e)
        {
            SelectedColor = ColorBlender1.SelectedColor;
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public void ColorContrast1_SelectedColorChanged(object sender, RoutedEventArgs e)
        {
            SelectedColor = ColorContrast1.SelectedColor;
        }
        [System.Reflection.Obfuscation(Exclude = true)]
        public void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and becomes the bool? that ShowDialog
            // returns.
            DialogResult = true;
        }
        

        [System.Reflection.Obfuscation(Exclude = true)]
        public void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        /// <summary>
        /// Replaces only the red channel and keeps alpha, green and blue of SelectedColor. With no
        /// SelectedColor yet, a color is built from the other inputs, a null input counting as 255:
        /// Green null, Blue 0 and a typed red of 100 give (255,100,255,0). A write happens only
        /// when the typed value differs from the current channel.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public void RedInputValueChanged(object sender, RoutedEventArgs e)
        {
            if (_InitializingCurrentColor)
                return;
            IntegerInput input = (IntegerInput)sender;
            // Nothing to apply when both the color and this input are empty, as after
            // OnSelectedColorChanged clears the inputs.
            if (SelectedColor == null && input.Value == null)
                return;
            Color color = SelectedColor == null ? Color.FromArgb(255, 255, (byte)(GreenInput.Value ?? 255), (byte)(BlueInput.Value ?? 255)) : SelectedColor.Value;
          
            if (input.Value != null && input.Value != color.R)
                SelectedColor = Color.FromArgb(color.A, (byte)input.Value.Value, color.G, color.B);
        }

        /// <summary>
        /// Mirrors the red handler for the blue channel, with blue as the placeholder that the
        /// typed value replaces.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public void BlueInputValueChanged(object sender, RoutedEventArgs e)
        {
            if (_InitializingCurrentColor)
                return;
            IntegerInput input = (IntegerInput)sender;
            if (SelectedColor == null && input.Value == null)
                return;
            Color color = SelectedColor == null ? Color.FromArgb(255, (byte)(RedInput.Value ?? 255), (byte)(GreenInput.Value ?? 255), 255) : SelectedColor.Value;

            if (input.Value != null && input.Value != color.B)
                SelectedColor = Color.FromArgb(color.A, color.R, color.G, (byte)input.Value.Value);
        }

        /// <summary>
        /// Same pattern as RedInputValueChanged for the green channel; red and blue fall back to
        /// 255 when their inputs are null.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public void GreenInputValueChanged(object sender, RoutedEventArgs e)
        {
            if (_InitializingCurrentColor)
                return;
            IntegerInput input = (IntegerInput)sender;
            if (SelectedColor == null && input.Value == null)
                return;
            Color color = SelectedColor == null ? Color.FromArgb(255, (byte)(RedInput.Value ?? 255), 255, (byte)(BlueInput.Value ?? 255)) : SelectedColor.Value;

            if (input.Value != null && input.Value != color.G)
                SelectedColor = Color.FromArgb(color.A, color.R, (byte)input.Value.Value, color.B);
        }
    }
}
