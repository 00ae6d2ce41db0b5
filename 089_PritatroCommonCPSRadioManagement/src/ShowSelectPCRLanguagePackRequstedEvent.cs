using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select PCR Language Pack Dialog Requested Event Public Class.
    /// </summary>
    public class ShowSelectPCRLanguagePackRequstedEvent : CompositePresentationEvent<SelectPCRLanguagePackContext>
    {
    }
}
