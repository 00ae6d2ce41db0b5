/*
 * Prism event asking for a limited set refresh for the SetCategory given as its payload.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    public class LimitedSetRefreshRequestedEvent : CompositePresentationEvent<SetCategory>
    {
        
    }
}
