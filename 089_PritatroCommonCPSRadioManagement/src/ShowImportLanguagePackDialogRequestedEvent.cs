using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Import Language Pack Requested Event Public Class.
    /// </summary>
    public class ShowImportLanguagePackDialogRequestedEvent : CompositePresentationEvent<ImportLanguagePackContext>
    {
    }
}
