using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Template Language Packs Dialog Requested Event Public Class.
    /// </summary>
    public class ShowTemplateLanguagePacksDialogRequestedEvent : CompositePresentationEvent<ShowTemplateLanguagePacksContext>
    {
    }
}
