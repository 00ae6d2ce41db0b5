/*
 * Declares one call that asks the user for a path, starting from a default.
 */
namespace BootstrapperApp.Services.IOService;

public interface IIOService
{
    string OpenFileDialog(string defaultPath);
}
