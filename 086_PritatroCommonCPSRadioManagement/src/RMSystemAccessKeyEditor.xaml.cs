/*
 * Code-behind for a cell-presentable editor that shows a system access key in the text box
 * txbText, with its layout coming from XAML. It holds three ICommand dependency properties, for
 * copying the key, showing it as a QR code and regenerating it, plus the flag
 * IsRemoteInventoryAccessEnabled. This class sets none of them and never runs the commands, so
 * their values come from whoever binds or sets them. The two border methods strip the text box's
 * chrome for cell presentation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMSystemAccessKeyEditor : RMCellPresentableFieldEditor
    {
        /// <summary>
        /// Registered as bool with no metadata, so it defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty IsRemoteInventoryAccessEnabledProperty
                                                      = DependencyProperty.Register("IsRemoteInventoryAccessEnabled",
                                                                                    typeof(bool),
                                                                                    typeof(RMSystemAccessKeyEditor));

        /// <summary>
        /// The wrapper is typed object, but the property accepts only bool values; SetValue rejects
        /// any other type passed to the setter.
        /// </summary>
        public object IsRemoteInventoryAccessEnabled
        {
            get { return this.GetValue(IsRemoteInventoryAccessEnabledProperty); }
            set { this.SetValue(IsRemoteInventoryAccessEnabledProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so each command defaults to null until it is bound or set.
        /// </summary>
        public static DependencyProperty CopySystemAccessKeyCommandProperty
                                         = DependencyProperty.Register("CopySystemAccessKeyCommand",
                                                                       typeof(ICommand),
                                                                       typeof(RMSystemAccessKeyEditor));

        public ICommand CopySystemAccessKeyCommand
        {
            get
            {
                return (ICommand)this.GetValue(CopySystemAccessKeyCommandProperty);
            }
            set
            {
                this.SetValue(CopySystemAccessKeyCommandProperty, value);
            }
        }

        public static DependencyProperty ShowSystemAccessKeyQRCodeCommandProperty
                                         = DependencyProperty.Register("ShowSystemAccessKeyQRCodeCommand",
                                                                       typeof(ICommand),
                                                                       typeof(RMSystemAccessKeyEditor));

        public ICommand ShowSystemAccessKeyQRCodeCommand
        {
            get
            {
                return (ICommand)this.GetValue(ShowSystemAccessKeyQRCodeCommandProperty);
            }
            set
            {
                this.SetValue(ShowSystemAccessKeyQRCodeCommandProperty, value);
            }
        }

        public static DependencyProperty RegenerateSystemAccessKeyCommandProperty
                                         = DependencyProperty.Register("RegenerateSystemAccessKeyCommand",
                                                                       typeof(ICommand),
                                                                       typeof(RMSystemAccessKeyEditor));

        public ICommand RegenerateSystemAccessKeyCommand
        {
            get
            {
                return (ICommand)this.GetValue(RegenerateSystemAccessKeyCommandProperty);
            }
            set
            {
                this.SetValue(RegenerateSystemAccessKeyCommandProperty, value);
            }
        }

        public RMSystemAccessKeyEditor()
        {
            InitializeComponent();
            // Follows InitializeComponent because grdMain is assigned only when the XAML loads.
            AlignMainGridMaxWithEditor(this, grdMain);      // if Editor MaxWidth is limited, lets limit main grid column width
        }

        /// <summary>
        /// Unlike HideBorder, also makes borderfreeze visible.
        /// </summary>
        public override void SetCellValuePresenterMode()
        {
            this.txbText.BorderBrush = Brushes.Transparent;
            this.txbText.BorderThickness = new Thickness(0);
            this.txbText.Background = Brushes.Transparent;
            this.borderfreeze.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Leaves borderfreeze as it is, so a freeze border shown earlier stays visible.
        /// </summary>
        public override void HideBorder()
        {
            this.txbText.BorderBrush = Brushes.Transparent;
            this.txbText.BorderThickness = new Thickness(0);
            this.txbText.Background = Brushes.Transparent;
        }
    }
}
