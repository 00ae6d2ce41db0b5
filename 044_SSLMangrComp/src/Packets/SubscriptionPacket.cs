/*
 * Holds the state shared by subscription requests: the request kind, entity filter type and
 * values, events string, and expiry. Expiry starts at -1, which both subclasses' getData treat as
 * absent and leave out.
 */
namespace SSLMangrComp.Packets
{
    public abstract class SubscriptionPacket : PacketBase
    {
        protected enum SubscribtionType
        {
            Subscription,
            RefreshSubscription,
            CancelSubscription,
            OneTimeSubscription  
        }

        protected SubscribtionType m_subscriptionType;
        protected EntitiesTypes m_entitiesType;
        protected string m_entitiesValue;
        protected string m_eventsValue;
        protected int m_expiry = -1; 

        public abstract SubscriptionPacket CreateRefreshSubscription(int newExpiry);

        public abstract SubscriptionPacket CreateCancelSubscription();

    }
}
