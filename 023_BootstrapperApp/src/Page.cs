using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BootstrapperApp
{
    /// <summary>
    /// Pure interface for pages - only defines contracts
    /// No concrete implementations allowed here
    /// </summary>
    public interface IPage : INotifyPropertyChanged, ICommand
    {
        /// <summary>
        /// Because a page is also an ICommand, it can be bound directly as a button's command.
        /// </summary>
        string PageName { get; set; }
        string NextStepAction { get; set; }
        BootstrapperApp.Model.PageId PageId { get; set; }
        PageState PageState { get; set; }

        bool CanGoFurther { get; set; }

        bool ShouldBeSkipped { get; set; }
    }

    /// <summary>
    /// Page states for navigation and UI
    /// </summary>
    public enum PageState
    {
        NotVisited,
        Active,
        Visited
    }

}
