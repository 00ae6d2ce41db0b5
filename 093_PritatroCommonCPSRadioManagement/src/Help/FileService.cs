/*
 * Reports whether a file exists at a path by passing the path straight to File.Exists.
 */
using System.IO;


namespace Pritatro.CommonCPS.RadioManagement.LocalService.Help
{
    class FileService : IFileService
    {
        #region API

        public bool Exists(string filePath)
        {
            return File.Exists(filePath);
        }

        #endregion
    }
}
