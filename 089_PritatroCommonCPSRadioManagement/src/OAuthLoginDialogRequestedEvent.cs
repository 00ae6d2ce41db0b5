/*
 * Prism event asking for the OAuth login dialog and passing an OAuthLoginContext payload to
 * subscribers.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	using Microsoft.Practices.Prism.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class OAuthLoginDialogRequestedEvent : CompositePresentationEvent<OAuthLoginContext>
    {
    }
}
