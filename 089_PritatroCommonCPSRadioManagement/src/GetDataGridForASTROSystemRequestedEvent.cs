/*
 * Prism event whose ResultPayload lets a subscriber set RMDataGridInfo for ASTRO systems, which
 * the publisher then reads back.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class GetDataGridForASTROSystemRequestedEvent : CompositePresentationEvent<ResultPayload<Pritatro.CommonCPS.RadioManagement.UIModels.RMDataGridInfo>>
	{

	}
}
