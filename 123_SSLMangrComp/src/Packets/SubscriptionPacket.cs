/*
 * Shared state for subscription requests: the subscription kind, the entities type and value, the
 * events, and an expiry that defaults to -1. Both subclasses omit the expiry item from their data
 * whenever it is negative. Subclasses build refresh and cancel copies.
 */
namespace SSLMangrComp.Packets
{
    public abstract class SubscriptionPacket : PacketBase
    {
        protected enum SubscribtionType
        {
            Subscription = 0,
            RefreshSubscription = 1,
            CancelSubscription = 2,
            OneTimeSubscription = 3
        }

        protected SubscribtionType PacketSubscriptionType = SubscribtionType.Subscription;
        protected EntitiesTypes EntitiesType;
        protected string EntitiesValue;
        protected string EventsValue;
        protected int Expiry = -1;

        /// <summary>
        /// Read-only access to the entities value for code outside the packet hierarchy.
        /// </summary>
        public string EntityValue
        {
            get { return EntitiesValue; }
        }

        public abstract SubscriptionPacket CreateRefreshSubscription(int newExpiry);
        
        public abstract SubscriptionPacket CreateCancelSubscription();
    }
}
