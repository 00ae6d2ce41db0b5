using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Update Navigation Path Requested Event Public Class.
    /// </summary>
    public class UpdateNavigationPathRequestedEvent : CompositePresentationEvent<List<KeyValuePair<string, string>>>
    {
    }
}
