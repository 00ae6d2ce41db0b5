/*
 * Base for the installer's page view models: each page carries a name, an identifier, a state, a
 * label for its next-step action and a skip flag, and every set of a property other than PageId
 * raises PropertyChanged so bound views refresh. Pages also act as commands, whose defaults allow
 * execution and do nothing, and CanGoFurther reports CanExecute(null). Subclasses must handle
 * Language messages, and GetResourceValueById reads localized strings from the application
 * resources.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BootstrapperApp.Model;
using Caliburn.Micro;
using System.Windows;

namespace BootstrapperApp;

public abstract class BaseViewModel : IPage, INotifyPropertyChanged, ICommand, IHandle<Language>
{
    private string _pageName;

    public abstract Task HandleAsync(Language message, CancellationToken cancellationToken);
    
    /// <summary>
    /// Starts as the literal "Next" until a page assigns another label.
    /// </summary>
    private string _nextStepAction = "Next";

    private PageState _pageState;
    
    public event PropertyChangedEventHandler PropertyChanged;
    
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public string PageName
    {
        get => _pageName;
        set
        {
            _pageName = value;
            OnPropertyChanged();
        }
    }

    public PageId PageId { get; set; }
    
    public string NextStepAction
    {
        get => _nextStepAction;
        set
        {
            _nextStepAction = value;
            OnPropertyChanged();
        }
    }

   public PageState PageState
   {
       get => _pageState;
       set
       {
           _pageState = value;
           OnPropertyChanged();
       }
   }

    public bool CanGoFurther
    {
       get => CanExecute(null);
       set => CanExecute(null);
    }

    private bool _shouldBeSkipped;
    public bool ShouldBeSkipped
    {
        get => _shouldBeSkipped;
        set
        {
            _shouldBeSkipped = value;
            OnPropertyChanged();
        }
    }

    public virtual bool CanExecute(object parameter)
    {
        return true;
    }

    public virtual void Execute(object parameter)
    {
        
    }

    public event EventHandler CanExecuteChanged;
    
    protected string GetResourceValueById(string resourceId)
    {
        // Yields an empty string when there is no current application or no resource with that
        // key, so callers never receive null.
        var resource = Application.Current?.TryFindResource(resourceId);
        return resource == null ? string.Empty : resource.ToString();
    }
}
