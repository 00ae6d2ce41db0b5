/*
 * Prism event asking for config editor cleanup; its payload is an untyped object.
 */
using Microsoft.Practices.Prism.Events;
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ConfigEditorCleanUpRequestedEvent : CompositePresentationEvent<object>
	{
	}
}
