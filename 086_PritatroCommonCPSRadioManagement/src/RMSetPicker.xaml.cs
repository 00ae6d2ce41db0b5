/*
 * Code-behind for a set picker that exposes a Sets dependency property for its XAML to bind, with
 * no logic of its own.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMSetPicker.xaml
    /// </summary>
    public partial class RMSetPicker : UserControl
    {
        public RMSetPicker()
        {
            InitializeComponent();
        }

        public ObservableCollection<Set> Sets
        {
            get { return (ObservableCollection<Set>)GetValue(SetsProperty); }
            set { SetValue(SetsProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so Sets is null until it is assigned or bound.
        /// </summary>
        public static readonly DependencyProperty SetsProperty = DependencyProperty.Register("Sets", typeof(ObservableCollection<Set>), typeof(RMSetPicker));
    }

    
}
