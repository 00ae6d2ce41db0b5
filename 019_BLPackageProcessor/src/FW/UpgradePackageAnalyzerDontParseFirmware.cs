using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pritatro.Common.Core;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.PackageProcessor.FW
{
    /// <summary>
    /// Pairs the firmware of each folder with its codeplugs without analysing the firmware: each
    /// .lmx file named after its version stands for one firmware package.
    /// </summary>
    internal class UpgradePackageAnalyzerDontParseFirmware : UpgradePackageAnalyzer
    {
        public UpgradePackageAnalyzerDontParseFirmware(PCRFirmwareCodeplugPairPackageFileInfo packageFileInfo)
            : base(packageFileInfo)
        {
        }

        protected override List<FWPackage> ParseFirmware(string path)
        {
            DirectoryInfo root = new DirectoryInfo(path);
            if (!root.Exists)
            {
                return null;
            }

            var firmwares = root.GetFiles("*.lmx", System.IO.SearchOption.TopDirectoryOnly).Select(x => new FWPackage
            {
                FullName = x.FullName,
                PackageName = Path.GetFileNameWithoutExtension(x.Name),
                PackageVersion = Path.GetFileNameWithoutExtension(x.Name),
                Size = x.Length
            }).ToList();
            return firmwares.Any() ? firmwares : null;
        }
    }
}
