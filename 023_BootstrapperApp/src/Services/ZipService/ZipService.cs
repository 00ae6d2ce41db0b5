/*
 * Builds a zip archive from a list of files, replacing any existing archive at the target path;
 * each file is stored at the archive root under its own file name.
 */
using System.IO;
using System.IO.Compression;

namespace BootstrapperApp.Services.ZipService
{
    class ZipService : IZipService
    {
        public void ZipFiles(string[] filesList, string pathToZip)
        {
            // The old file is deleted first because Create mode cannot open a file that already
            // exists.
            RemoveIfFileExists(pathToZip);
            var zip = ZipFile.Open(pathToZip, ZipArchiveMode.Create);
            foreach (var file in filesList)
            {
                zip.CreateEntryFromFile(file, Path.GetFileName(file));
            }
            zip.Dispose();
        }
        
        private void RemoveIfFileExists(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
