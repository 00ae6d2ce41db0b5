// Stand-in for Prism 4's Microsoft.Practices.Prism.Events.CompositePresentationEvent<TPayload>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// An event that carries a payload of type TPayload from publishers to subscribers. Unless
    /// keepSubscriberReferenceAlive is set, a subscriber is held weakly and drops out once it has
    /// been collected.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption = ThreadOption.PublisherThread,
            bool keepSubscriberReferenceAlive = false, Predicate<TPayload> filter = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            var subscription = new Subscription
            {
                Token = new SubscriptionToken(),
                Action = new DelegateReference(action, keepSubscriberReferenceAlive),
                Filter = filter == null ? null : new DelegateReference(filter, keepSubscriberReferenceAlive),
                ThreadOption = threadOption
            };
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }

            return subscription.Token;
        }

        /// <summary>
        /// Prism removes only the first matching subscription; this stub removes every subscription
        /// whose action refers to the given delegate.
        /// </summary>
        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Action.Refers(subscriber));
            }
        }

        public void Publish(TPayload payload)
        {
            List<Subscription> current;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => !s.IsAlive);
                current = _subscriptions.ToList();
            }

            foreach (var subscription in current)
            {
                var action = (Action<TPayload>)subscription.Action.Target;
                var filter = (Predicate<TPayload>)subscription.Filter?.Target;
                if (action == null || (subscription.Filter != null && (filter == null || !filter(payload))))
                {
                    continue;
                }

                switch (subscription.ThreadOption)
                {
                    // With no SynchronizationContext, this stub runs a UIThread subscriber on the
                    // publisher thread. Prism instead throws InvalidOperationException from
                    // Subscribe when the event was not created on the UI thread.
                    case ThreadOption.UIThread when SynchronizationContext != null:
                        SynchronizationContext.Post(_ => action(payload), null);
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => action(payload));
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        private sealed class Subscription
        {
            public SubscriptionToken Token;
            public DelegateReference Action;
            public DelegateReference Filter;
            public ThreadOption ThreadOption;

            public bool IsAlive => Action.Target != null && (Filter == null || Filter.Target != null);
        }
    }

    /// <summary>A delegate held strongly, or weakly through its target.</summary>
    internal sealed class DelegateReference
    {
        private readonly Delegate _strong;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate @delegate, bool keepAlive)
        {
            if (keepAlive || @delegate.Target == null)
            {
                _strong = @delegate;
            }
            else
            {
                _target = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }
        }

        public Delegate Target
        {
            get
            {
                if (_strong != null)
                {
                    return _strong;
                }

                object target = _target.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }

        public bool Refers(Delegate other)
        {
            if (_strong != null)
            {
                return _strong.Equals(other);
            }

            return other != null && ReferenceEquals(_target.Target, other.Target) && _method == other.Method;
        }
    }
}
