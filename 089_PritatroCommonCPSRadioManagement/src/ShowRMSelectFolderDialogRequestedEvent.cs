using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Asks for a folder to be chosen; the dialog fills the parameter before Publish returns.
    /// </summary>
    public class ShowRMSelectFolderDialogRequestedEvent : CompositePresentationEvent<ShowRMSelectFolderDialogEventParam>
    {
    }

    /// <summary>
    /// The title shown, and the chosen folder with whether one was chosen.
    /// </summary>
    public class ShowRMSelectFolderDialogEventParam
    {
        public string Title { get; set; }

        public string SelectedPath { get; set; }

        public bool IsSuccess { get; set; }
    }
}
