using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show DBMigration Dialog Requested Event Public Class.
    /// </summary>
    public class ShowDBMigrationDialogRequestedEvent : CompositePresentationEvent<DBMigrationContext>
    {
    }
}
