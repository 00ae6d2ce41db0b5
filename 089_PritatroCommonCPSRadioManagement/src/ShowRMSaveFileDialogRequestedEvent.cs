using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Radio Management Save File Dialog Requested Event Public Class. 
    /// </summary>
    public class ShowRMSaveFileDialogRequestedEvent : CompositePresentationEvent<ShowRMSaveFileDialogEventParam>
    {
    }

    /// <summary>
    /// This represents the Show Radio Management Save File Dialog Requested Event Parameter Public Class. 
    /// </summary>
    public class ShowRMSaveFileDialogEventParam
    {
        /// <summary>
        /// Gets or sets the FileName.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the Filter.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the FilterIndex.
        /// </summary>
        public int FilterIndex { get; set; }

        /// <summary>
        /// Gets or sets the IsSuccess.
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Gets or sets the InitialDirectory.
        /// </summary>
        public string InitialDirectory { get; set; }
    }

}
