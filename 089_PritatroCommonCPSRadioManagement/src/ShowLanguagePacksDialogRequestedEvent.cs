using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Language Packs Confirmation Dialog Requested Event Public Class.
    /// </summary>
    public class ShowLanguagePacksDialogRequestedEvent : CompositePresentationEvent<ShowLanguagePacksContext>
    {
    }
}
