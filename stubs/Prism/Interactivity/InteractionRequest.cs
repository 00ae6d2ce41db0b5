// Stand-in for Prism 4's Microsoft.Practices.Prism.Interactivity.InteractionRequest namespace:
// Notification, Confirmation, InteractionRequest<T> and its event args.
using System;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    public class Notification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }

    public class Confirmation : Notification
    {
        public bool Confirmed { get; set; }
    }

    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(Notification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public Notification Context { get; }

        public Action Callback { get; }
    }

    /// <summary>
    /// A view model raises a request; the view, subscribed to Raised, shows it and calls back.
    /// </summary>
    public class InteractionRequest<T> where T : Notification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            Raise(context, _ => { });
        }

        public void Raise(T context, Action<T> callback)
        {
            Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback(context)));
        }
    }
}
