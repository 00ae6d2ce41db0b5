/*
 * Prism event whose ResultPayload lets a subscriber hand back RMDataGridInfo for the data profile.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class GetDataGridInfoForDataProfileRequestedEvent : CompositePresentationEvent<ResultPayload<RMDataGridInfo>>
	{
	}
}
