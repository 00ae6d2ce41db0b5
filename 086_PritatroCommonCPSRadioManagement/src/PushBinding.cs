using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Pushes the value of a property of the target element, also a read-only one, into a source
    /// through the binding set on Value. The target's property is listened to with a one-way
    /// binding, and each change is written to Value.
    /// </summary>
    public class PushBinding : Freezable
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(PushBinding),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private static readonly DependencyProperty ListenerProperty = DependencyProperty.Register(
            "Listener", typeof(object), typeof(PushBinding), new PropertyMetadata(null, OnListenerChanged));

        /// <summary>
        /// The name of the target element's property whose value is pushed.
        /// </summary>
        public string TargetProperty { get; set; }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Starts listening to TargetProperty of the target; a missing target or name does nothing.
        /// </summary>
        public void SetupTargetBinding(DependencyObject targetObject)
        {
            if (targetObject == null || string.IsNullOrEmpty(TargetProperty))
            {
                return;
            }
            var listener = new Binding
            {
                Source = targetObject,
                Path = new PropertyPath(TargetProperty),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this, ListenerProperty, listener);
        }

        private static void OnListenerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PushBinding)d).SetCurrentValue(ValueProperty, e.NewValue);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new PushBinding();
        }
    }
}
