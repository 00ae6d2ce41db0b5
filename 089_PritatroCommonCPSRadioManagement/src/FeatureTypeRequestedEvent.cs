/*
 * Prism event carrying a single int payload for a feature type request.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;

    public class FeatureTypeRequestedEvent : CompositePresentationEvent<int> {}
}
