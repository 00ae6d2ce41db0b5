/*
 * Prism event asking for the TGSA configuration-selection dialog and passing a
 * SelectSetsFromConfigurationContext payload to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowSelectConfigurationForTGSAFromDialogRequestEvent : CompositePresentationEvent<SelectSetsFromConfigurationContext>
	{
	}
}
