using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Modify Codeplug Password Requested Event Public Class.
    /// </summary>
    public class ShowModifyCodeplugPasswordRequestedEvent : CompositePresentationEvent<ModifyCodeplugPasswordContext>
    {
    }
}
