/*
 * Code-behind for a link field editor. Its relocate button raises a bubbling RelocateRequested
 * routed event that carries the bound field's SetCategory as the event source.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMLinkFieldEditor.xaml
    /// </summary>
    public partial class RMLinkFieldEditor : RMFieldEditor
    {
        /// <summary>
        /// Here use a RoutedEvent to notice outside to relocate.
        /// </summary>
        public event RoutedEventHandler RelocateRequested
        {
            add { AddHandler(RelocateRequestedEvent, value); }
            remove { RemoveHandler(RelocateRequestedEvent, value); }
        }
        public static readonly RoutedEvent RelocateRequestedEvent = EventManager.RegisterRoutedEvent("RelocateRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMLinkFieldEditor));

        public RMLinkFieldEditor()
        {
            InitializeComponent();
            SetDefaultBindings();
        }
        /// <summary>
        /// The DataContext must be a CollectionField or the cast throws. Its SetCategory is passed
        /// as the event source so handlers further up the tree can read it.
        /// </summary>
        private void btnRelocate_Click(object sender, RoutedEventArgs e)
        {
            var field = (CollectionField)DataContext;
            RaiseEvent(new RoutedEventArgs(RelocateRequestedEvent, field.SetCategory));
        }
    }
}
