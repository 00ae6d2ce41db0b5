/*
 * Turns a firmware-plus-codeplug package, given as one or more directories, into a
 * PCRFirmwareCodeplugPairGroup entity. PCRFWProcessor builds an UpgradePackageAnalyzer through the
 * overridable CreateAnalyzer, gets an UpgradePackageGroup from it and converts each
 * firmware/codeplug pair into PCRFirmware and PCRCodeplug entities. The analyzer reads firmware
 * from an .lmx file whose name matches its inner version, or otherwise from regional .pak files.
 * It then reads one codeplug per subdirectory and pairs every firmware with every codeplug that
 * passes the model and mode check. Exceptions other than CommonException are wrapped as
 * ParseLmxFirmwareError.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Core;
using Pritatro.Common.CustomException;
using Pritatro.Common.Extensions;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using FirmwareMode = Pritatro.Common.Core.FirmwareMode;
using SearchOption = System.IO.SearchOption;

namespace BL.PackageProcessor.FW
{
    /// <summary>
    /// Process FW + CP package file
    /// </summary>
    internal class PCRFWProcessor : IFWPkgProcessor
    {
        /// <summary>
        /// Creates the analyzer and delegates to the second overload. A CommonException passes
        /// through unchanged, while any other failure, including one from CreateAnalyzer, is
        /// wrapped as ParseLmxFirmwareError.
        /// </summary>
        public virtual Package ParsePackageFile(PackageFileInfo packageFile)
        {
            try
            {
                UpgradePackageAnalyzer analyzer = CreateAnalyzer(packageFile);
                return ParsePackageFile(packageFile, analyzer);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(CommonErrorCode.ParseLmxFirmwareError, e);
            }
        }

        /// <summary>
        /// Returns null when the analyzer found no pairs. Region strings are parsed by name into
        /// RegionName and stored as integers, so an unknown region name throws and is wrapped as
        /// ParseLmxFirmwareError. Size is formatted with the invariant culture.
        /// </summary>
        public Package ParsePackageFile(PackageFileInfo file, UpgradePackageAnalyzer analyzer)
        {
            try
            {
                UpgradePackageGroup group = analyzer.Analyze();

                if (group == null)
                    return null;

                PCRFirmwareCodeplugPairGroup converted = new PCRFirmwareCodeplugPairGroup
                {
                    PackageName = group.PackageName,
                    FirmwareVersion = group.FirmwareVersion,
                    SecondaryFirmwareVersion = group.SecondaryFirmwareVersion,
                    CodeplugVersion = group.CodeplugVersion,
                    Region = (int)Enum.Parse(typeof(RegionName), group.Region),
                    Size = group.Size.ToString(CultureInfo.InvariantCulture)
                };
                // The pairs are built after the group object exists, so each pair can point back
                // to it as its parent.
                converted.PCRFirmwareCodeplugPairs = Convert2FirmwareCodeplugPairs(group, converted);
                converted.RDate = group.RDate;
                return converted;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(CommonErrorCode.ParseLmxFirmwareError, e);
            }
        }


        /// <summary>
        /// The cast yields null for other file-info types, and Analyze would then throw on its
        /// first read of that info; the caller wraps that exception as ParseLmxFirmwareError.
        /// </summary>
        public virtual UpgradePackageAnalyzer CreateAnalyzer(PackageFileInfo file)
        {
            return new UpgradePackageAnalyzer(file as PCRFirmwareCodeplugPairPackageFileInfo);
        }

        /// <summary>
        /// Convert List<FWCPPair> to List<PCRFirmwareCodeplugPair>
        /// </summary>
        protected List<PCRFirmwareCodeplugPair> Convert2FirmwareCodeplugPairs(UpgradePackageGroup pkgGroup, PCRFirmwareCodeplugPairGroup parentGroup)
        {
            List<PCRFirmwareCodeplugPair> firmwareCodeplugPairGroup = new List<PCRFirmwareCodeplugPair>();
            foreach (FWCPPair fw2cP in pkgGroup.PackagePairList)
            {
                var firmwareCodeplugPair = new PCRFirmwareCodeplugPair
                {
                    PCRFirmwareCodeplugPairGroup = parentGroup,
                    PCRFirmware = Convert2Firmware(fw2cP.Firmware)
                };
                byte rDate;
                // RDate is copied onto the firmware only when it parses as a byte (0 to 255). For
                // example, 12 is stored, while null, empty text or 300 leave the firmware's RDate
                // unchanged.
                if (byte.TryParse(pkgGroup.RDate, out rDate))
                {
                    firmwareCodeplugPair.PCRFirmware.RDate = rDate;
                }
                firmwareCodeplugPair.PCRCodeplug = Convert2Codeplug(fw2cP.Codeplug);
                firmwareCodeplugPairGroup.Add(firmwareCodeplugPair);
            }
            return firmwareCodeplugPairGroup;
        }

        /// <summary>
        /// The main file URL is the package's FullName, and each URL returned by GetFirmwareUrls
        /// becomes one PCRFirmwareSub.
        /// </summary>
        private PCRFirmware Convert2Firmware(FWPackage firmware)
        {
            var converted = new PCRFirmware
            {
                RMFile = new RMFile
                {
                    Url = firmware.FullName
                },
                PackageName = firmware.PackageName
            };
            foreach (var url in firmware.GetFirmwareUrls())
            {
                var firmwareSub = new PCRFirmwareSub
                {
                    RMFile = new RMFile
                    {
                        Url = url
                    }
                };
                converted.PCRFirmwareSubs.Add(firmwareSub);
            }

            converted.PackageVersion = firmware.PackageVersion;
            converted.BaseSoftwareVersion = firmware.BaseSoftwareVersion;
            converted.SecondaryPackageVersion = firmware.SecondaryPackageVersion;
            converted.PackageDescription = firmware.PackageDescription;
            converted.TargetModel = firmware.TargetModel;
            converted.BuildNumber = firmware.BuildNumber;
            return converted;
        }

        /// <summary>
        /// The codeplug Region is parsed into RegionName the same way as the group's region. Length
        /// is the size of the .pak file recorded by ParseSingleCodeplug, while Url points to the
        /// .lmx file beside it.
        /// </summary>
        private PCRCodeplug Convert2Codeplug(CPPackage codeplug)
        {
            PCRCodeplug converted = new PCRCodeplug
            {
                RMFile = new RMFile
                {
                    Url = codeplug.FullName,
                    Length = codeplug.Size
                },
                ModelNo = codeplug.ModelNo,
                TanapaNo = codeplug.TanapaNo,
                Region = (int)Enum.Parse(typeof(RegionName), codeplug.Region),
                PackageVersion = codeplug.PackageVersion,
                PackageDescription = codeplug.PackageDescription
            };
            return converted;
        }
    }

    /// <summary>
    /// This processor parse pcr package, donot parse firmware packages
    /// </summary>
    internal class PcrFwProcessorDontParseFirmware : PCRFWProcessor
    {
        /// <summary>
        /// Only the analyzer differs; parsing and conversion are inherited from PCRFWProcessor.
        /// </summary>
        public override UpgradePackageAnalyzer CreateAnalyzer(PackageFileInfo file)
        {
            return new UpgradePackageAnalyzerDontParseFirmware(file as PCRFirmwareCodeplugPairPackageFileInfo);
        }
    }

    /// <summary>
    /// Collects firmware/codeplug pairs from every path in the package info. It also writes back to
    /// that info: ParseCodeplugs stores each accepted codeplug's RDate into packageFileInfo.RDate,
    /// which Analyze then copies into the group.
    /// </summary>
    internal class UpgradePackageAnalyzer
    {
        protected PCRFirmwareCodeplugPairPackageFileInfo packageFileInfo;

        public UpgradePackageAnalyzer(PCRFirmwareCodeplugPairPackageFileInfo packageFileInfo)
        {
            this.packageFileInfo = packageFileInfo;
        }

        public UpgradePackageGroup Analyze()
        {
            var packageGroup = new UpgradePackageGroup();
            packageGroup.PackageName = packageFileInfo.Title;
            packageGroup.Region = packageFileInfo.Region;
            // Pairs from all paths are merged into one group, in path order.
            foreach (string path in packageFileInfo.Path)
            {
                ParsePackagePairsList(path).ForEach(x => packageGroup.Add(x));
            }

            // RDate is read only after every path has been parsed, so it holds the release quarter
            // of the last codeplug accepted. An empty group yields null instead of a group.
            if (!packageGroup.IsEmpty)
            {
                packageGroup.RDate = packageFileInfo.RDate;
                return packageGroup;
            }

            return null;
        }

        /// <summary>
        /// Codeplugs are looked up only when firmware was found and none of it is empty. They are
        /// matched against the first firmware's version only, even when the .pak format yields
        /// several firmware entries. Every firmware is then tried with every codeplug, so 2
        /// firmware entries and 3 codeplugs give up to 6 pairs.
        /// </summary>
        private List<FWCPPair> ParsePackagePairsList(string path)
        {
            var result = new List<FWCPPair>();
            var fwPackages = ParseFirmware(path);
            if (fwPackages == null || !fwPackages.Any() || fwPackages.Any(fw => fw.IsEmpty))
            {
                return result;
            }

            var cpPackages = ParseCodeplugs(path, fwPackages.First().PackageVersion);

            //pair cp and fw together
            foreach (var firmware in fwPackages)
            {
                foreach (var codeplug in cpPackages)
                {
                    FWCPPair fwCpPair = ValidateAndCreateCPFWPair(firmware, codeplug);

                    if (fwCpPair != null)
                    {
                        result.Add(fwCpPair);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a pair, or null when a codeplug whose model number starts with H90 is combined
        /// with firmware whose mode disagrees with that model number.
        /// </summary>
        private FWCPPair ValidateAndCreateCPFWPair(FWPackage firmware, CPPackage codeplug)
        {
            FWCPPair fwCpPair = null;

            //Check if the codeplug model number is for 700/900, then the firmware model must also be
            //700/900 and must be Converged mode [Mode '9' => '700/900 Converged', '7' => '700/900 Split'].   
            var isCpMN700_900 = codeplug.ModelNo.Substring(0, 3) == "H90";
            // True when the codeplug model number has at least 12 characters and its ninth
            // character is J, the same position that ParseMkzFirmware tests for Converged mode.
            var isFwMNConverged = Regex.IsMatch(codeplug.ModelNo, @"^.{8}J.{3}");
            // Only ParseMkzFirmware sets FirmwareMode in this code; a null firmware counts as not
            // Converged.
            var isFwModeConverged = firmware == null ? false
                : (firmware.FirmwareMode == FirmwareMode.Converged);

            // For example, an H90 model whose ninth character is J pairs only with Converged
            // firmware, and an H90 model with any other ninth character pairs only with firmware
            // that is not Converged.
            if (!isCpMN700_900 || isFwMNConverged == isFwModeConverged)
            {
                //If the codeplug package is not a 700/900 model then any firmware is ok.
                //If the codeplug package is a 700/900 model and the mode matches then it's OK.
                fwCpPair = new FWCPPair { Firmware = firmware, Codeplug = codeplug };
            }
            return fwCpPair;
        }

        /// <summary>
        /// Each direct subdirectory of path is a candidate codeplug, and directories without a
        /// matching .pak are skipped. A codeplug that fails PackageHandler.IsProperPackage throws
        /// InvalidCodeplugPackage and aborts the whole parse. A proper codeplug from another region
        /// is dropped without an error, and the region comparison ignores case.
        /// </summary>
        private List<CPPackage> ParseCodeplugs(string path, string fwVer)
        {
            var cpPackages = new List<CPPackage>();
            var dirs = Directory.GetDirectories(path);
            foreach (var dir in dirs)
            {
                var package = ParseSingleCodeplug(dir, fwVer);
                if (package.IsEmpty) continue;
                var packageHandler = new PackageHandler(generateTitle(package.ProductionName, package.PackageVersion),
                                                        isBahama(package.ProductionName), package.RDate);
                if (packageHandler.IsProperPackage())
                {
                    if (string.Equals(package.Region, packageFileInfo.Region, StringComparison.OrdinalIgnoreCase))
                    {
                        cpPackages.Add(package);
                        packageFileInfo.RDate = package.RDate;
                    }
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.InvalidCodeplugPackage);
                }
            }
            return cpPackages;
        }

        private string generateTitle(string productionName, string packageVersion)
        {
            // Keeps the text before the first underscore, so production name Alpha_X with version
            // 1.0 gives Alpha_1.0, and a name without an underscore is used whole.
            string productPrefix = productionName.Split(new char[] { '_' })[0];
            return productPrefix + "_" + packageVersion;
        }

        private string isBahama(string productName)
        {
            // The check is case-sensitive; the returned label, or an empty string, is passed to
            // PackageHandler.
            if (productName.Contains("Bahama"))
            {
                return "MOTOTRBO 2.0";
            }
            return "";
        }

        //enumerate Firmwares: subDir enumerate, can not enumerate "subdir/subdir" structure
        protected virtual List<FWPackage> ParseFirmware(string path)
        {
            // Returns null for a missing directory. The .lmx format is tried first, and the .pak
            // format only when no .lmx file yields a match.
            DirectoryInfo root = new DirectoryInfo(path);
            if (!root.Exists)
            {
                return null;
            }

            return ParseLmxFirmware(root) ?? ParseMkzFirmware(root);
        }

        /// <summary>
        /// Reads only top-level .lmx files and treats the file name without its extension as the
        /// version. The first file whose inner version matches that name, ignoring case, is
        /// analyzed without sub-data, so 1.2.3.lmx must declare 1.2.3. Returns null when no file
        /// matches.
        /// </summary>
        private List<FWPackage> ParseLmxFirmware(DirectoryInfo directoryInfo)
        {
            var lmxFiles = directoryInfo.GetFiles("*.lmx", SearchOption.TopDirectoryOnly);
            foreach (var lmxFile in lmxFiles)
            {
                var pkgDoc = lmxFile.ParsePackageFile();

                var version = lmxFile.Name.Substring(0, lmxFile.Name.Length - lmxFile.Extension.Length);
                // Check Firmware Version
                XmlNode infoRoot = pkgDoc.DocumentElement;
                if (IsInnerFirmwareVersionMatched(infoRoot, version))
                {
                    var fwInfo = new PCRFirmwareFileInfo { pkgFile = lmxFile };
                    var analyzer = new FirmwareAnalyzer(fwInfo);
                    // Sections are still decrypted and signature-checked here, so a damaged
                    // sub-firmware throws InvalidSubFirmware even on this listing path.
                    var fwPkg = analyzer.AnalyzeWithoutSubData();
                    fwPkg.FullName = lmxFile.FullName;
                    fwPkg.PackageVersion = version;
                    if (infoRoot["FIRMWARE"] != null && infoRoot["FIRMWARE"].Attributes["FWPRODUCTIONNAME"] != null)
                    {
                        fwPkg.PackageName = infoRoot["FIRMWARE"].Attributes["FWPRODUCTIONNAME"].Value;
                    }
                    return new List<FWPackage> { fwPkg };
                }
            }
            return null;
        }

        /// <summary>
        /// Searches .pak files in all subdirectories and skips files that are not in the expected
        /// structure or region. Every child of FIRMWARE in the remaining files yields one
        /// FWPackage, which is kept unless IsMackenziePackageEmpty is set. Returns null rather than
        /// an empty list when nothing was kept.
        /// </summary>
        private List<FWPackage> ParseMkzFirmware(DirectoryInfo directoryInfo)
        {
            var firmwares = directoryInfo.GetFiles("*.pak", SearchOption.AllDirectories);
            var results = new List<FWPackage>();
            foreach (var firmware in firmwares)
            {
                var pkgDoc = firmware.ParsePackageFile();
                XmlNode infoRoot = pkgDoc.DocumentElement;
                if (IsMackenzieRegionPackageStructureMismatch(infoRoot)) continue;
                var fwInfoRoot = infoRoot["FIRMWARE"];
                var fwChild = fwInfoRoot.FirstChild;
                while (fwChild != null)
                {
                    var fwPkg = ParseSingleMkzFirmware(directoryInfo, fwInfoRoot, fwChild);
                    // The mode comes from the ninth character of MODEL: J means Converged and any
                    // other character means Split.
                    fwPkg.FirmwareMode = infoRoot["MODEL"].InnerText[8] == 'J' ? FirmwareMode.Converged : FirmwareMode.Split;
                    if (fwPkg != null && !fwPkg.IsMackenziePackageEmpty)
                    {
                        results.Add(fwPkg);
                    }
                    fwChild = fwChild.NextSibling;
                }
            }
            return results.Count == 0 ? null : results;
        }

        /// <summary>
        /// PackageDescription starts as Mackenzie_ followed by FWUPGRADETYPE and gains _ plus TYPE
        /// when the child has a non-empty TYPE. FROM_VERSION becomes the package version for type
        /// BP and the base version otherwise. For BP it replaces AP_VERSION, because it is assigned
        /// afterwards.
        /// </summary>
        private static FWPackage ParseSingleMkzFirmware(DirectoryInfo directoryInfo, XmlElement fwInfoRoot, XmlNode fwChild)
        {
            var fwPkg = new FWPackage
            {
                PackageDescription = "Mackenzie" + "_" + fwInfoRoot.Attributes["FWUPGRADETYPE"].Value
            };
            if (fwInfoRoot.Attributes["AP_VERSION"] != null)
            {
                fwPkg.PackageVersion = fwInfoRoot.Attributes["AP_VERSION"].Value;
            }
            if (fwChild.Attributes["FROM_VERSION"] != null)
            {
                if (fwInfoRoot.Attributes["FWUPGRADETYPE"].Value == "BP")
                {
                    fwPkg.PackageVersion = fwChild.Attributes["FROM_VERSION"].Value;
                }
                else
                {
                    fwPkg.BaseSoftwareVersion = fwChild.Attributes["FROM_VERSION"].Value;
                }
            }
            if (fwInfoRoot.Attributes["BP_VERSION"] != null)
            {
                fwPkg.SecondaryPackageVersion = fwInfoRoot.Attributes["BP_VERSION"].Value;
            }
            if (fwInfoRoot.Attributes["PRODUCT_NAME"] != null)
            {
                fwPkg.TargetModel = fwInfoRoot.Attributes["PRODUCT_NAME"].Value;
            }
            if (fwChild.Attributes["TYPE"] != null && !string.IsNullOrEmpty(fwChild.Attributes["TYPE"].Value))
            {
                fwPkg.PackageDescription += "_" + fwChild.Attributes["TYPE"].Value;
            }
            if (fwInfoRoot.Attributes["BUILD_NUMBER"] != null && !string.IsNullOrEmpty(fwInfoRoot.Attributes["BUILD_NUMBER"].Value))
            {
                fwPkg.BuildNumber = fwInfoRoot.Attributes["BUILD_NUMBER"].Value;
            }
            // The child's text names a file that is looked up only in the top-level directory,
            // even when the .pak came from a subdirectory. When no such file is found, the name,
            // path and size stay unset.
            var fwFile = directoryInfo.GetFiles(fwChild.InnerText, SearchOption.TopDirectoryOnly).FirstOrDefault()?.FullName;
            if (!string.IsNullOrEmpty(fwFile))
            {
                fwPkg.PackageName = fwInfoRoot.Attributes["FWPRODUCTIONNAME"].Value + "_" + Path.GetFileNameWithoutExtension(fwChild.InnerText);
                fwPkg.FullName = fwFile;
                fwPkg.Size = new FileInfo(fwFile).Length;
            }
            return fwPkg;
        }

        /// <summary>
        /// A .pak is rejected unless FIRMWARE exists with a FWPRODUCTIONNAME containing Mackenzie
        /// (case-sensitive) and an FWUPGRADETYPE, and REGION equals the requested region ignoring
        /// case. The short-circuit order ensures that each value is read only after its null check.
        /// </summary>
        private bool IsMackenzieRegionPackageStructureMismatch(XmlNode pakInfoRoot)
        {
            return pakInfoRoot["FIRMWARE"] == null ||
                   pakInfoRoot["FIRMWARE"].Attributes["FWPRODUCTIONNAME"] == null ||
                   !pakInfoRoot["FIRMWARE"].Attributes["FWPRODUCTIONNAME"].Value.Contains("Mackenzie") ||
                   pakInfoRoot["FIRMWARE"].Attributes["FWUPGRADETYPE"] == null ||
                   pakInfoRoot["REGION"] == null ||
                   !string.Equals(pakInfoRoot["REGION"].InnerText, packageFileInfo.Region, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns an empty CPPackage when the directory is missing, or when no top-level .pak
        /// matches the firmware version with an .lmx of the same name beside it. The first such
        /// .pak wins and ends the search.
        /// </summary>
        private CPPackage ParseSingleCodeplug(string path, string fwVer)
        {
            var cpPkg = new CPPackage();
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            if (!directoryInfo.Exists)
            {
                return cpPkg;
            }

            foreach (var cpFile in directoryInfo.GetFiles("*.pak", SearchOption.TopDirectoryOnly))
            {
                var pkgDoc = cpFile.ParsePackageFile();
                XmlNode infoRoot = pkgDoc.DocumentElement;

                if (IsInnerFirmwareVersionMatched(infoRoot, fwVer))
                {
                    // For example, codeplug.pak needs codeplug.lmx in the same folder; that .lmx
                    // path becomes both FullName and PackageName, while Size is the length of the
                    // .pak.
                    string fwFile = Path.ChangeExtension(cpFile.FullName, ".lmx");
                    if (File.Exists(fwFile))
                    {
                        cpPkg.FullName = fwFile;
                        cpPkg.PackageName = fwFile;
                        cpPkg.Size = cpFile.Length;
                        FillInfoFromPakFile(cpPkg, infoRoot);
                        break;
                    }
                }
            }
            return cpPkg;
        }

        /// <summary>
        /// Optional fields are copied only when they are present. FIRMWARE is read without a check
        /// because this method is reached only after IsInnerFirmwareVersionMatched found a FIRMWARE
        /// element.
        /// </summary>
        private void FillInfoFromPakFile(CPPackage cpPkg, XmlNode pakInfoRoot)
        {
            if (pakInfoRoot["CODEPLUG"] != null && pakInfoRoot["CODEPLUG"].Attributes["VERSION"] != null)
            {
                cpPkg.PackageVersion = pakInfoRoot["CODEPLUG"].Attributes["VERSION"].Value;
            }
            if (pakInfoRoot["MODEL"] != null)
            {
                cpPkg.ModelNo = pakInfoRoot["MODEL"].InnerText;
            }
            if (pakInfoRoot["TANAPA"] != null)
            {
                cpPkg.TanapaNo = pakInfoRoot["TANAPA"].InnerText;
            }
            if (pakInfoRoot["REGION"] != null)
            {
                string region = pakInfoRoot["REGION"].InnerText;
                cpPkg.Region = region;
            }
            if (pakInfoRoot["RELEASE_QUARTER"] != null)
            {
                cpPkg.RDate = pakInfoRoot["RELEASE_QUARTER"].InnerText;
            }

            if (pakInfoRoot["FIRMWARE"].Attributes["FWPRODUCTIONNAME"] != null)
            {
                cpPkg.ProductionName = pakInfoRoot["FIRMWARE"].Attributes["FWPRODUCTIONNAME"].Value;
            }
            cpPkg.PackageDescription = pakInfoRoot.OwnerDocument.OuterXml;
        }

        /// <summary>
        /// Is the Inner firmware from pak/pkg matched with specified firmware version
        /// </summary>
        private bool IsInnerFirmwareVersionMatched(XmlNode infoRoot, string firmwareVersion)
        {
            // Three layouts are checked in priority order: a VERSION attribute on FIRMWARE;
            // failing that, with FWUPGRADETYPE present, AP_VERSION; failing that, for type BP, the
            // FROM_VERSION of FIRMWARE's first child. The first layout present decides, so a
            // mismatching VERSION returns false without trying the others. All comparisons ignore
            // case.
            if (infoRoot["FIRMWARE"] != null && infoRoot["FIRMWARE"].Attributes["VERSION"] != null)
            {
                string innerVersion = infoRoot["FIRMWARE"].Attributes["VERSION"].Value;
                if (firmwareVersion.Equals(innerVersion, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            else if (infoRoot["FIRMWARE"] != null && infoRoot["FIRMWARE"].Attributes["FWUPGRADETYPE"] != null)
            {
                //DIO7Pro new pkg format
                if (infoRoot["FIRMWARE"].Attributes["AP_VERSION"] != null)
                {
                    string innerVersion = infoRoot["FIRMWARE"].Attributes["AP_VERSION"].Value;
                    if (firmwareVersion.Equals(innerVersion, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }

                //For Mackenzie
                else if (infoRoot["FIRMWARE"].Attributes["FWUPGRADETYPE"].Value == "BP" &&
                    infoRoot["FIRMWARE"].FirstChild != null &&
                    infoRoot["FIRMWARE"].FirstChild.Attributes["FROM_VERSION"] != null)
                {
                    string innerVersion = infoRoot["FIRMWARE"].FirstChild.Attributes["FROM_VERSION"].Value;
                    if (firmwareVersion.Equals(innerVersion, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
