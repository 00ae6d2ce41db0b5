namespace BootstrapperApp.Services.ZipService
{
    /// <summary>
    /// Service for zipping files
    /// </summary>
    interface IZipService
    {
        void ZipFiles(string[] filesList, string pathToZip);

    }
}
