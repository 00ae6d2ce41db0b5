/*
 * Contract for zipping the listed files to pathToZip, returning a bool.
 */
namespace Bootstrapper.Shared.Services
{
    public interface IZipService
    {
        bool ZipFiles(string[] filesList, string pathToZip);
    }
}
