/*
 * Contract for letting the user pick a file, starting at defaultPath.
 */
namespace Bootstrapper.Shared.Services
{
    public interface IIoService
    {
        string OpenFileDialog(string defaultPath);
    }
}
