using System.IO;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.PackageProcessor.LP
{
    /// <summary>
    /// Handler of PCR language pack files: the package takes the file's name and path.
    /// </summary>
    public class PCRLPProcessor : IPkgProcessor
    {
        public Package ParsePackageFile(PackageFileInfo packageFile)
        {
            return new PCRLanguagePack
            {
                PackageName = Path.GetFileName(packageFile.pkgFile.FullName),
                RMFile = new RMFile { Url = packageFile.pkgFile.FullName }
            };
        }
    }
}
