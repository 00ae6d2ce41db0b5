// Stand-in for Prism's Microsoft.Practices.Prism.PubSubEvents namespace, which two program files
// import; its event type is the same as CompositePresentationEvent here.
namespace Microsoft.Practices.Prism.PubSubEvents
{
    public class PubSubEvent<TPayload> : Microsoft.Practices.Prism.Events.CompositePresentationEvent<TPayload>
    {
    }
}
