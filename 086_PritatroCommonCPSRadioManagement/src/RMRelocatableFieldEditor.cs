/*
 * Serves as a base for field editors that announce, through a bubbling routed event, which field
 * the user is in. RaiseEnterField sends a location built from the bound field's parent set type
 * and the field's name. RaiseLeaveField sends an empty string, and subclasses choose when each is
 * raised.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Globalization;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMRelocatableFieldEditor : RMFieldEditor
    {
        /// <summary>
        /// With the Bubble strategy, one handler on any ancestor element receives the request from
        /// every editor below it.
        /// </summary>
        public static readonly RoutedEvent RelocateRequestedEvent =
            EventManager.RegisterRoutedEvent("RelocateRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMRelocatableFieldEditor));
        public event RoutedEventHandler RelocateRequested
        {
            add
            {
                AddHandler(RelocateRequestedEvent, value);
            }
            remove
            {
                RemoveHandler(RelocateRequestedEvent, value);
            }
        }

        public RMRelocatableFieldEditor()
        {
            SetDefaultBindings();
        }

        protected void RaiseEnterField()
        {
            // A DataContext that is not a FieldBase raises nothing.
            if (!(DataContext is FieldBase fieldBase))
                return;

#pragma warning disable CA1305
            // A field named Power in a set whose SetType is Zone gives the location Zone/Power.
            string requestLocation = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", (fieldBase.Parent as Set).SetType, fieldBase.Name);
#pragma warning restore CA1305

            RaiseEvent(new RoutedEventArgs(RelocateRequestedEvent, requestLocation));
        }

        protected void RaiseLeaveField()
        {
            RaiseEvent(new RoutedEventArgs(RelocateRequestedEvent, string.Empty));
        }
    }
}
