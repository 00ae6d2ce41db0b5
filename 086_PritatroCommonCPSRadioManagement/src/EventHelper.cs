/*
 * Lets a handler run only the first time an event is raised. The caller passes lambdas that add
 * and remove a delegate, and a wrapper removes itself before it calls the handler. There is one
 * overload for routed handlers and one for dependency-property-changed handlers.
 */
using System;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public static class EventHelper
    {
        public static void SubscribeOneShot(Action<RoutedEventHandler> subscribe,
                                            Action<RoutedEventHandler> unsubscribe,
                                            RoutedEventHandler handler)
        {
            // The wrapper variable is set to null first so that the anonymous method can capture
            // it and unsubscribe itself.
            RoutedEventHandler actualHandler = null;
            actualHandler =
                delegate(object sender, RoutedEventArgs e)
                {
                    unsubscribe(actualHandler);
                    handler(sender, e);
                };

            subscribe(actualHandler);
        }

        public static void SubscribeOneShot(Action<DependencyPropertyChangedEventHandler> subscribe,
                                            Action<DependencyPropertyChangedEventHandler> unsubscribe,
                                            DependencyPropertyChangedEventHandler handler)
        {
            DependencyPropertyChangedEventHandler actualHandler = null;
            actualHandler =
                delegate(object sender, DependencyPropertyChangedEventArgs e)
                {
                    unsubscribe(actualHandler);
                    handler(sender, e);
                };

            subscribe(actualHandler);
        }
    }
}
