using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Asks for the import radios dialog (override option, group and passwords of the files).
    /// </summary>
    public class ShowImportRadiosDialogRequestedEvent : CompositePresentationEvent<ImportRadiosContext>
    {
    }
}
