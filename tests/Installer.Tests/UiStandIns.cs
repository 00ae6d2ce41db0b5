// Test stand-ins, not part of the program: the WPF types, 023's pages and window, and the native
// dummy window that the installer's program names, so that its files compile on plain net8.0. The
// UI start (RunUiMode) never runs in these tests; they hold no behaviour, and no dummy window is
// made for the engine's Apply.
using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.Services;

namespace System.Windows
{
    /// <summary>
    /// Enum members follow WPF's names so that code comparing against them compiles unchanged.
    /// </summary>
    public enum Visibility { Visible, Hidden, Collapsed }
    public enum MessageBoxButton { OK, OKCancel, YesNoCancel, YesNo }
    public enum MessageBoxImage { None, Error, Question, Warning, Information }
    public enum MessageBoxResult { None, OK, Cancel, Yes, No }
    /// <summary>
    /// Show returns None without displaying anything, so a caller that branches on the user's
    /// answer takes the path for no choice.
    /// </summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image) => MessageBoxResult.None;
    }
    public class Window { public void Hide() { } }
    /// <summary>
    /// Current is null, so any member access through it throws NullReferenceException.
    /// </summary>
    public class Application { public static Application Current => null; public Window MainWindow => null; }
}

namespace System.Windows.Media { public struct Color { public static Color FromRgb(byte r, byte g, byte b) => default; } }

namespace System.Windows.Threading
{
    public enum DispatcherPriority { Normal }
    /// <summary>
    /// CurrentDispatcher is null, and Invoke drops its action without running it, so work sent to
    /// the UI thread does not happen.
    /// </summary>
    public class Dispatcher
    {
        public static Dispatcher CurrentDispatcher => null;
        public void Invoke(Action action) { }
        public void BeginInvokeShutdown(DispatcherPriority priority) { }
    }
}

namespace Bootstrapper
{
    /// <summary>
    /// CreateDummyWindow gives IntPtr.Zero, an empty window handle.
    /// </summary>
    class CrazyWiXWorkaround { public IntPtr CreateDummyWindow() => IntPtr.Zero; }

    /// <summary>
    /// CreateServiceProvider returns null, so nothing can be resolved from what it gives.
    /// </summary>
    public static class DependencyInjectionSetup
    {
        public static IServiceProvider CreateServiceProvider(IBootstrapperService bootstrapperService) => null;
    }
}

namespace BootstrapperApp
{
    /// <summary>
    /// These members keep the names and signatures that the UI start calls, but their bodies are
    /// empty.
    /// </summary>
    public class App
    {
        public void SetServiceProvider(IServiceProvider serviceProvider) { }
        public void InitializeComponent() { }
        public void Run(View.MainWindow window) { }
    }
}

namespace BootstrapperApp.Helpers
{
    public static class WindowHelper { public static IntPtr GetWindowHandle(System.Windows.Window window) => IntPtr.Zero; }
}

namespace BootstrapperApp.View
{
    /// <summary>
    /// Plain public fields hold whatever is assigned to them, and nothing reacts to changes.
    /// </summary>
    public class MainWindow { public string Title; public object DataContext; public System.Windows.Visibility Visibility; }
}

namespace BootstrapperApp.Installer { public class InstallerSequenceProvider { } }

namespace BootstrapperApp.ViewModel
{
    /// <summary>
    /// A primary constructor takes the three services but nothing reads them, and Initialize does
    /// nothing.
    /// </summary>
    public class MainViewModel(IBootstrapperService bootstrapperService, ILocalizationService localizationService, IDialogService dialogService)
    {
        public Installer.InstallerSequenceProvider SequenceProvider { get; set; }
        public void Initialize() { }
    }
}

namespace BootstrapperApp.LocalizationManager
{
    /// <summary>
    /// Each string method returns null, so any text looked up through this service is null.
    /// </summary>
    public class LocalizationManager : ILocalizationService
    {
        public void SetLanguage(Language language) { }
        public string GetString(string resourceId) => null;
        public string GetPluralizedMinutes(int minutes) => null;
        public string GetLanguageCode(Language language) => null;
    }
}

namespace BootstrapperApp.Services.DialogService
{
    /// <summary>
    /// ShowMessageBox gives MessageBoxResult.None, and the async methods return a null Task, which
    /// throws if awaited.
    /// </summary>
    public class DialogService : IDialogService
    {
        public System.Windows.MessageBoxResult ShowMessageBox(string text, string caption, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage icon) => default;
        public void ShowPrintDialog(string licenseContent) { }
        public Task<string> ShowSaveFileDialogAsync(string title, string defaultFileName, string filter) => null;
        public Task<System.Windows.MessageBoxResult> ShowConfirmationAsync(string title, string message) => null;
        public Task<bool> ShowCloseAppsDialogAsync(List<string> appNames) => null;
    }
}
