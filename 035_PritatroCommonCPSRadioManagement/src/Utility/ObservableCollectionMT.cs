namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System.Collections.Specialized;
    using System.Windows.Threading;

    /// <summary>
    /// Redeclares CollectionChanged so this class owns the subscriber list and can dispatch to each
    /// handler on its own thread.
    /// </summary>
    public class ObservableCollectionMT<T> : ObservableCollectionFast<T>
    {
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        public ObservableCollectionMT()
            : base()
        {
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {

            // Blocks reentrant changes while handlers run, including handlers marshalled
            // synchronously to a dispatcher.
            using (this.BlockReentrancy())
            {

                NotifyCollectionChangedEventHandler eventHandler = this.CollectionChanged;

                if (eventHandler != null)
                {

                    // Walk thru invocation list               
                    foreach (NotifyCollectionChangedEventHandler handler in eventHandler.GetInvocationList())
                    {

                        // If the subscriber is a DispatcherObject and different thread               
                        if (handler.Target is DispatcherObject dispatcherObject
                            && !dispatcherObject.CheckAccess())
                        {
                            // Invoke handler in the target dispatcher's thread               
                            dispatcherObject.Dispatcher.Invoke(DispatcherPriority.DataBind, handler, this, e);
                        }
                        else
                        {
                            // Execute handler as is               
                            handler(this, e);
                        }
                    }
                }
            }
        }
    }
}
