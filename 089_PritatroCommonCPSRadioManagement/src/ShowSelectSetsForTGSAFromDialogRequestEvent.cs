/*
 * Prism event asking for the TGSA sets-selection dialog; it uses the same
 * SelectSetsFromConfigurationContext payload type as the configuration variant.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ShowSelectSetsForTGSAFromDialogRequestEvent : CompositePresentationEvent<SelectSetsFromConfigurationContext>
	{
	}
}
