/*
 * Prism event asking subscribers to clean cached view data, given a string payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class CleanViewCacheDataRequestedEvent : CompositePresentationEvent<string>
	{
	}
}
