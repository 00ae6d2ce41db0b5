/*
 * Declares a Prism event that is published with a list of booleans as its payload.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    public class ActiveMainModuleChangingEvent : CompositePresentationEvent<List<bool>>
    {
    }
}
