/*
 * Works out what a device write must carry by comparing a target codeplug with the current one,
 * recording the result on a shared PbaObject: file sets, memory images, reboot count, staging flag
 * and validation entries. ProcessWrite is the write entry point. It runs the factory-reset check
 * first, and only when no reset is requested does it run the firmware, provisioning, home set,
 * license, app, configuration, APN, SimpleTouch and certificate steps, in that order, each
 * appending to the same pba. Export helpers turn record sets of the business-layer document into
 * XML strings that become file contents. ImportSiSeriesFromXml goes the other way, filling record
 * fields from a deserialized configuration file. PopulateDBColumnsAfterRead and GetApplications
 * copy data read from a device back into codeplug, radio and feature entities.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Parameters;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TELTERA.DeviceConfig;
using TELTERA.DeviceConfig.Serializers;
using TELTERA.RadioFeatures.Consts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using CommonUtility;

namespace TELTERA.Utility
{
    /// <summary>
    /// Every member is static, and the class holds no state of its own. GetTargetCodeplug and
    /// GetBLDocument, used by most steps, are not defined in this class and are called unqualified.
    /// </summary>
    public class TELTERA_ContextForReadWriteTargetHelper : ContextForWriteTargetHelper
    {
        /// <summary>
        /// Public string keys whose values equal their own names.
        /// </summary>
        public const string ApkApplication = "ApkApplication";
        public const string ApkApplicationList = "ApkApplicationList";

        /// <summary>
        /// Call order fixes the order of file sets in pba.FileSetList, because each step appends
        /// its sets as it runs. ProcessFactoryReset must run first: the IsFactoryResetOp flag it
        /// may set decides whether any other step runs at all.
        /// </summary>
        public static void ProcessWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            ProcessFactoryReset(contextForWriteTarget, pba);
            // A factory-reset write carries only the reset flag and its one reboot. No firmware,
            // files or configuration are added alongside it.
            if (!pba.IsFactoryResetOp)
            {
                ProcessFirmwareForWrite(contextForWriteTarget, pba);
                ProcessPackageProvisioningForWrite(contextForWriteTarget, pba);
                ProcessHomeSetForWrite(contextForWriteTarget, pba);
                ProcessCFSForWrite(contextForWriteTarget, pba);
                ProcessApkApplication(contextForWriteTarget, pba);
                ProcessConfiguration(contextForWriteTarget, pba);
                ProcessAPNList(contextForWriteTarget, pba);
                ProcessSimpleTouch(contextForWriteTarget, pba);
                ProcessCertificate(contextForWriteTarget, pba);
            }
        }

        /// <summary>
        /// Adds the target firmware as an application memory image when the target names a firmware
        /// UUID that differs from the current one. Each such image adds one reboot and a validation
        /// entry carrying the firmware's supported device-config version.
        /// </summary>
        private static void ProcessFirmwareForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IPBBCodeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget) as IPBBCodeplug;
            IPBBCodeplug cdpCurr = contextForWriteTarget.CurrentCodeplug as IPBBCodeplug;
            // The lifted != on the nullable UUIDs treats "current has none" as different. So a
            // current codeplug without firmware and a target with UUID X queue X, while equal
            // UUIDs queue nothing.
            if (cdpTarget.TELTERAFirmwareUuid.HasValue
                && (cdpCurr.TELTERAFirmwareUuid != cdpTarget.TELTERAFirmwareUuid))
            {
                pba.UpdateData.MemoryImages.Add(
                    new RadioImage(RadioImage.UpdateFileType.ApplicationImage, cdpTarget.TELTERAFirmware.FileUuid.ToString()));
                pba.RebootCount += 1;
                pba.ValidationInfos.Add(new ValidationInfo("FirmwareSupportedDevCfgVer", cdpTarget.TELTERAFirmware.supportDevCfgVer));
            }
        }

        /// <summary>
        /// Queues the provisioning package as a single-item "TELTERAProvisioningPackage" file set
        /// when the target's provisioning UUID is set and differs from the current one.
        /// </summary>
        private static void ProcessPackageProvisioningForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            Codeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget);
            Codeplug cdpCurr = contextForWriteTarget.CurrentCodeplug;
            if (cdpTarget.ProvisioningUuid.HasValue
                && (cdpCurr.ProvisioningUuid != cdpTarget.ProvisioningUuid))
            {
                FileSet fs = new FileSet("TELTERAProvisioningPackage");
                FileItem fi = new FileItem();
                fi.URI = cdpTarget.Provisioning.FileUuid.ToString();
                // FileSize is filled from the package's RebootCount, and falls back to 0 when that
                // count is unset.
                fi.FileSize = cdpTarget.Provisioning.RebootCount.HasValue ? cdpTarget.Provisioning.RebootCount.Value : 0;
                fs.FileItemsList.Add(fi);
                pba.FileSetList.Add(fs);

                // The staged flag is only ever switched on here. A package without a stage leaves
                // any earlier value of pba.IsStaged as it was.
                if (cdpTarget.Provisioning.IsContainStage.HasValue && cdpTarget.Provisioning.IsContainStage.Value)
                    pba.IsStaged = true;

                // Reboots accumulate across steps. With no earlier reboots, a firmware change (+1)
                // plus a package with RebootCount 2 leaves pba.RebootCount at 3.
                pba.RebootCount += cdpTarget.Provisioning.RebootCount.HasValue ? cdpTarget.Provisioning.RebootCount.Value : 0;
            }
        }

        /// <summary>
        /// Marks the write as a factory reset and counts one reboot, but only when the target's
        /// IsFactoryReset is explicitly true. A null pba, a target that is not an IPBBCodeplug, or
        /// a null or false flag leaves pba unchanged.
        /// </summary>
        private static void ProcessFactoryReset(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IPBBCodeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget) as IPBBCodeplug;
            if (pba != null && cdpTarget != null)
            {
                if (cdpTarget.IsFactoryReset.HasValue)
                {
                    if (cdpTarget.IsFactoryReset.Value == true)
                    {
                        pba.IsFactoryResetOp = true;
                        pba.RebootCount += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Queues the home set file in two cases: when the target's home set UUID differs from the
        /// current one, or when a TELTERACodeplug target asks for a forced write. Either way the
        /// target must name a home set.
        /// </summary>
        private static void ProcessHomeSetForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IPBBCodeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget) as IPBBCodeplug;
            IPBBCodeplug cdpCurr = contextForWriteTarget.CurrentCodeplug as IPBBCodeplug;
            bool isDownloadHomeSet = false;
            if (cdpTarget.TELTERAHomeSetUuid.HasValue
                && (cdpCurr.TELTERAHomeSetUuid != cdpTarget.TELTERAHomeSetUuid))
            {
                isDownloadHomeSet = true;
            }
            else if(cdpTarget.TELTERAHomeSetUuid.HasValue &&
                cdpTarget is TELTERACodeplug && (cdpTarget as TELTERACodeplug).IsForceWriteHomeSet == true)
            {
                isDownloadHomeSet = true;
            }

            if (isDownloadHomeSet)
            {
                // The single file item carries only the URI of the home set file, without a name.
                FileSet fs = new FileSet("TELTERAHomeSet");
                FileItem fi = new FileItem();
                fi.URI = cdpTarget.TELTERAHomeSet.FileUuid.ToString();
                fs.FileItemsList.Add(fi);
                pba.FileSetList.Add(fs);
            }
        }

        /// <summary>
        /// Reads the license document held in the target's AppCFS, which PopulateDBColumnsAfterRead
        /// regenerates after a read. It looks at every child element of every licenses element.
        /// </summary>
        private static void ProcessCFSForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IPBBCodeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget) as IPBBCodeplug;
            if (cdpTarget.AppCFS != null)
            {
                XmlDocument cfs = new XmlDocument();
                // LoadXml throws XmlException on malformed AppCFS text, and nothing in this method
                // catches it.
                cfs.LoadXml(cdpTarget.AppCFS);
                XmlNodeList lics = cfs.GetElementsByTagName(LicenseTags.LICENSES);
                FileSet fs = new FileSet("TELTERALicense");
                if (lics.Count > 0)
                {
                    foreach (XmlNode lic in lics)
                    {
                        foreach (XmlNode item in lic.ChildNodes)
                        {
                            int pacType = 0;
                            // Children whose inner text is not an integer are skipped. Only those
                            // whose value parses to 32 have any effect.
                            if (Int32.TryParse(item.InnerText, out pacType))
                            {
                                if (pacType == 32)
                                {
                                    // Any matching child stamps the radio UUID on pba, whatever
                                    // its element name. Only a child named after the ID_PACKAGE
                                    // feature code also contributes a file item.
                                    pba.RadioUuid = (cdpTarget as Codeplug).RadioUuid.ToString();
                                    if (item.Name == TELTERAFeatureCode.ID_PACKAGE.ToString())
                                    {
                                        FileItem fileItem = new FileItem();
                                        fileItem.Name = "TELTERAProvisioningPackage";
                                        // The provisioning item's URI is a fixed identifier, not
                                        // one taken from the codeplug.
                                        fileItem.URI = "9375A1B4-3AE6-4AC0-BE04-C76C242D92B6";
                                        fs.FileItemsList.Add(fileItem);
                                    }
                                }
                            }
                        }
                    }
                    // The set is added only if pba.RadioUuid is non-empty at this point. So
                    // <X>32</X> alone still adds a set, but one with no items, while
                    // <ID_PACKAGE>32</ID_PACKAGE> adds a set with one item.
                    if (!string.IsNullOrEmpty(pba.RadioUuid))
                    {
                        pba.FileSetList.Add(fs);
                    }
                }
            }
        }

        /// <summary>
        /// Diffs the target and current app lists by package name and version code. It builds an
        /// install set followed by an uninstall set, and adds each one to pba only if it has items.
        /// </summary>
        private static void ProcessApkApplication(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IPBBCodeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget) as IPBBCodeplug;
            IPBBCodeplug cdpCurr = contextForWriteTarget.CurrentCodeplug as IPBBCodeplug;
            if (cdpTarget.TELTERAApplications != null)
            {
                //Write new APK application
                FileSet fsInstall = new FileSet("TELTERAApplicationInstall");

                foreach (TELTERAApplication app in cdpTarget.TELTERAApplications)
                {             
                    FileItem fi = new FileItem();
                    fi.URI = app.FileUuid.ToString();
                    fi.Name = app.PackageName;

                    // A target app is installed unless the current list has an entry with the same
                    // name and the same version code. A null current list installs every target
                    // app.
                    if (cdpCurr.TELTERAApplications == null || 
                        (cdpCurr.TELTERAApplications != null && cdpCurr.TELTERAApplications.Count(p => (p.PackageName == app.PackageName) && (p.PackageVersionCode == app.PackageVersionCode)) == 0))
                    {
                        fsInstall.FileItemsList.Add(fi);
                    }
                }
                if (fsInstall.FileItemsList.Count > 0)
                {
                    pba.FileSetList.Add(fsInstall);
                }
            }

            //Remove old APK application
            if (cdpCurr.TELTERAApplications != null)
            {
                FileSet fsUninstall = new FileSet("TELTERAApplicationUninstall");
                foreach (TELTERAApplication app in cdpCurr.TELTERAApplications)
                {
                    // Uninstall items carry only the package name, with no file URI.
                    FileItem fi = new FileItem();
                    fi.Name = app.PackageName;

                    // A current app is uninstalled unless the target keeps that package at the
                    // same or a higher version code. For example, current A v5 and target A v3
                    // puts A in both sets, while current A v3 and target A v5 only installs. A
                    // null target list uninstalls every current app.
                    if (cdpTarget.TELTERAApplications == null ||
                        (cdpTarget.TELTERAApplications != null && cdpTarget.TELTERAApplications.Count(p => (p.PackageName == app.PackageName) && (p.PackageVersionCode >= app.PackageVersionCode)) == 0))
                    {
                        fsUninstall.FileItemsList.Add(fi);
                    }
                }
                if (fsUninstall.FileItemsList.Count > 0)
                {
                    pba.FileSetList.Add(fsUninstall);
                }
            }
        }

        /// <summary>
        /// Rebuilds the codeplug's app list from the apps reported in pba's read data. The list is
        /// created if missing and emptied otherwise, so it never keeps entries from an earlier
        /// read.
        /// </summary>
        public static void GetApplications(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if ((codeplug as IPBBCodeplug).TELTERAApplications == null)
            {
                (codeplug as IPBBCodeplug).TELTERAApplications = new List<TELTERAApplication>();
            }
            else
            {
                (codeplug as IPBBCodeplug).TELTERAApplications.Clear();
            }

            // With no read data or no app list, the codeplug's app list stays empty and AppSetting
            // keeps its previous value.
            if (pba.TelteraReadData != null && pba.TelteraReadData.Apps != null)
            {
                foreach (TELTERAApp item in pba.TelteraReadData.Apps)
                {
                    TELTERAApplication app = new TELTERAApplication();
                    app.PackageName = item.Name;
                    app.PackageVersion = item.VersionName;
                    // Version codes are parsed with the invariant culture. For example, "120"
                    // becomes 120, while "1.2" or an empty string become null.
                    app.PackageVersionCode = int.TryParse(item.VersionCode, NumberStyles.Integer, CultureInfo.InvariantCulture, out int versionCode) ? versionCode : null;
                    app.PackageLabel = item.Label;
                    (codeplug as IPBBCodeplug).TELTERAApplications.Add(app);
                }

                (codeplug as IPBBCodeplug).AppSetting = pba.TelteraReadData.Apps.Count == 0 ? null : pba.TelteraReadData.Apps.Count.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Populates the db columns after a successful read.
        /// </summary>
        /// <param name="jpData">The jp data.</param>
        /// <param name="pba">The pba.</param>
        /// <param name="devInfo">The device info.</param>
        public static void PopulateDBColumnsAfterRead(CruncherData jpData, PbaObject pba, DeviceInfo devInfo)
        {
            // Every step except the FileCollection copy at the end needs read data. Without it,
            // only the log file part can change anything.
            if (pba.TelteraReadData != null)
            {
                jpData.Codeplug.FirmwareVersion = pba.TelteraReadData.FirmwareVersion;
                jpData.Radio.SerialNumber = devInfo.SerialNumber;
                if (jpData.Radio is IPBBRadio)
                {
                    (jpData.Radio as IPBBRadio).IMEI = devInfo.IMEI;
                    (jpData.Radio as IPBBRadio).ManufacturerName = (devInfo as TELTERADeviceInfo).ManufacturerName;
                }
                //Stage flag
                (jpData.Codeplug as IPBBCodeplug).IsStaged = pba.IsStaged;
                (jpData.Codeplug as IPBBCodeplug).TELTERAFirmwareVersion = pba.TelteraReadData.TELTERAFirmwareVersion;
                //MCIF
                if (Pritatro.Common.Communication.CommonUtil.TelteraDeviceInfoConverters.IsMCIFSupportedByDevice((devInfo as TELTERADeviceInfo).ProductIdentifier))
                {
                    (jpData.Codeplug as IPBBCodeplug).MCIFProfileName = pba.TelteraReadData.MCIFProfileName;
                    (jpData.Codeplug as IPBBCodeplug).MCIFVersion = pba.TelteraReadData.MCIFVersion;
                }
                //CFS
                (jpData.Codeplug as IPBBCodeplug).AppCFS = CFSUtility.GenerateCFS(PacIdentifier.TELTERA, (jpData.Radio as IPBBRadio).ProductIdentifier,
                    jpData.Radio.ModelNumber, pba.TelteraReadData.License,2, (int)PacIdentifier.TELTERA);

                // Rewrites every radio feature of a TELTERARadio. Each feature gets OEM or SiRFU
                // statuses from the license list, and is stamped with the read source, the model
                // number, product identifier, IMEI and the public feature type.
                if (jpData.Radio is TELTERARadio)
                {
                    for (int i = 0; i < jpData.Radio.RadioFeatures.Count; i++ )
                    {
                        // Enum.TryParse also accepts numeric text. So a license string "7" matches
                        // a feature whose FeatureName is 7, just as the name of the code valued 7
                        // would.
                        TELTERAFeatureCode code;
                        // A feature counts as licensed when some licence string parses as a
                        // TELTERAFeatureCode whose numeric value equals the feature's FeatureName.
                        // Licence strings that do not parse are skipped by the TryParse before
                        // Enum.Parse runs, so Enum.Parse never sees an unknown name.
                        if (pba.TelteraReadData.License.Where(m => Enum.TryParse(m, out code) && ((int)Enum.Parse(typeof(TELTERAFeatureCode), m) == jpData.Radio.RadioFeatures.ElementAt(i).FeatureName)).Count() > 0)
                        {
                            jpData.Radio.RadioFeatures.ElementAt(i).CurrentStatus = (int)RadioFeature_ModelTier_Lov.ID_OEM;
                            jpData.Radio.RadioFeatures.ElementAt(i).WorkingStatus = (int)RadioFeature_ModelTier_Lov.ID_OEM;
                            jpData.Radio.RadioFeatures.ElementAt(i).DisplayStatus = (int)RadioFeature_ModelTier_Lov.ID_OEM;
                        }
                        else
                        {
                            // Features with no matching license are explicitly set to SiRFU rather
                            // than left unchanged. This means a license missing from the device
                            // downgrades the stored status.
                            jpData.Radio.RadioFeatures.ElementAt(i).CurrentStatus = (int)RadioFeature_ModelTier_Lov.ID_SiRFU;
                            jpData.Radio.RadioFeatures.ElementAt(i).WorkingStatus = (int)RadioFeature_ModelTier_Lov.ID_SiRFU;
                            jpData.Radio.RadioFeatures.ElementAt(i).DisplayStatus = (int)RadioFeature_ModelTier_Lov.ID_SiRFU;
                        }
                        jpData.Radio.RadioFeatures.ElementAt(i).LicenseFrom = (int)RadioFeature_LicenseFrom_Lov.ID_UEReadFromRadio;
                        jpData.Radio.RadioFeatures.ElementAt(i).ModelNumber = devInfo.ModelNumber;
                        jpData.Radio.RadioFeatures.ElementAt(i).ProductIdentifier = (jpData.Radio as TELTERARadio).ProductIdentifier;
                        jpData.Radio.RadioFeatures.ElementAt(i).IMEI = devInfo.IMEI;
                

                        jpData.Radio.RadioFeatures.ElementAt(i).FeatureType = (int)RadioFeature_FeatureType_Lov.ID_Public;
                    }
                }
            }

            // Runs whether or not read data is present. The first "FileCollection" set must hold
            // at least one item, and only its first item's content and name are stored.
            if (pba.FileSetList.Count(m => m.Name == "FileCollection") > 0)
            {
                (jpData.Codeplug as IPBBCodeplug).UEFileContent = pba.FileSetList.First(m => m.Name == "FileCollection").FileItemsList[0].FileContent;
                (jpData.Codeplug as IPBBCodeplug).RetrievedLogFileName = pba.FileSetList.First(m => m.Name == "FileCollection").FileItemsList[0].Name;
            }
        }

        /// <summary>
        /// Parses the SiSeries setting and config settings
        /// </summary>
        /// <param name="contextForWriteTarget">The context for write target.</param>
        /// <param name="pba">The pba.</param>
        public static void ProcessConfiguration(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            // One "Configuration" file set is shared by the SiSeries, WiFi list and white list
            // steps. Items are added in that order, and the set reaches pba only if at least one
            // of them added an item.
            FileSet config = new FileSet("Configuration");
            ProcessSiSeries(contextForWriteTarget, pba, config);
            ProcessWiFiList(contextForWriteTarget, config);
            ProcessWhiteList(contextForWriteTarget, pba, config);
            if (config.FileItemsList.Count > 0)
            {
                pba.FileSetList.Add(config);
            }
        }

        /// <summary>
        /// Adds the SiSeries export to the shared configuration set. This requires a
        /// TELTERACodeplug target with a configuration UUID and a non-empty, visible top-level
        /// SiSeries record set.
        /// </summary>
        private static void ProcessSiSeries(ContextForWriteTarget contextForWriteTarget, PbaObject pba, FileSet config)
        {
            var target = GetTargetCodeplug(contextForWriteTarget) as TELTERACodeplug;
            if (target != null && target.ConfigurationUuid.HasValue)
            {
                var curDoc = GetBLDocument(contextForWriteTarget);
                var set = curDoc?.Root.GetRecSetOfTopLevel("SiSeries");
                if (set != null && set.Any() && set.Visible)
                {
                    // The whole current document is passed with a null record, so
                    // ExportSiSeriesToXml builds from the document rather than from a single
                    // record.
                    var sis = ExportSiSeriesToXml(curDoc, null, target.Configuration.Name);
                    var fi = new FileItem
                    {
                        Name = "SiSeries",
                        FileContent = Encoding.UTF8.GetBytes(sis)
                    };
                    config.FileItemsList.Add(fi);
                    // The validation entry is recorded only when the SiSeries file is actually
                    // added.
                    pba.ValidationInfos.Add(new ValidationInfo("SiSeries", "1.1.0"));
                }
            }
        }

        /// <summary>
        /// Unlike the steps grouped under ProcessConfiguration, SimpleTouch gets its own file set.
        /// It is added only when the top-level SimpleTouch set is non-empty and visible.
        /// </summary>
        private static void ProcessSimpleTouch(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            var target = GetTargetCodeplug(contextForWriteTarget) as TELTERACodeplug;
            if (target != null && target.ConfigurationUuid.HasValue)
            {
                var set = GetBLDocument(contextForWriteTarget).Root.GetRecSetOfTopLevel("SimpleTouch");
                if (set != null && set.Count() > 0 && set.Visible)
                {
                    // Only the first record of the SimpleTouch set is exported. Its ShortcutList
                    // children supply all the shortcuts.
                    string xmlContent = ExportSimpleTouchToXml(set[0]);

                    FileSet config = new FileSet("SimpleTouch");

                    FileItem stEntry = new FileItem
                    {
                        Name = "SimpleTouch",
                        FileContent = Encoding.UTF8.GetBytes(xmlContent)
                    };

                    config.FileItemsList.Add(stEntry);

                    pba.FileSetList.Add(config);
                }
            }
        }

        /// <summary>
        /// Queues installs for target certificates that are new by package name, then adds one
        /// empty marker file set for each bulk flag set on the target. The marker sets are
        /// uninstall-all user certificates, disable-all system certificates and enable-all system
        /// certificates, in that order.
        /// </summary>
        private static void ProcessCertificate(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            IPBBCodeplug cdpTarget = GetTargetCodeplug(contextForWriteTarget) as IPBBCodeplug;
            IPBBCodeplug cdpCurr = contextForWriteTarget.CurrentCodeplug as IPBBCodeplug;
            FileSet config = new FileSet("TELTERACertificate");
            // When the target is not an IPBBCodeplug or has no certificate list, the method
            // returns before the bulk flags are read. No marker sets are added in that case.
            if (cdpTarget?.TELTERACertificates == null)
            {
                return;
            }
            foreach (TELTERACertificate cert in cdpTarget.TELTERACertificates)
            {
                FileItem fi = new FileItem();
                fi.URI = cert.FileUuid.ToString();
                fi.Name = cert.PackageName;

                // Matching is by package name only, so a certificate already present under the
                // same name is not sent again even if its file differs.
                if (cdpCurr.TELTERACertificates == null ||
                    (cdpCurr.TELTERACertificates != null && cdpCurr.TELTERACertificates.Count(p => p.PackageName == cert.PackageName) == 0))
                {
                    config.FileItemsList.Add(fi);
                }
            }
            if (config.FileItemsList.Count > 0)
            {
                pba.FileSetList.Add(config);
            }
            //Uninstall All
            if ((cdpTarget as TELTERACodeplug).IsUserCertUninstallAll)
            {
                FileSet config2 = new FileSet("TELTERAUninstallAllCertificate");
                pba.FileSetList.Add(config2);
            }
            if ((cdpTarget as TELTERACodeplug).IsSysCertDisableAll)
            {
                FileSet config3 = new FileSet("TELTERADisableAllCertifcate");
                pba.FileSetList.Add(config3);
            }
            //Enable All System Certificate
            if ((cdpTarget as TELTERACodeplug).IsSysCertEnableAll)
            {
                FileSet config4 = new FileSet("TELTERAEnableAllCertificate");
                pba.FileSetList.Add(config4);
            }
        }

        /// <summary>
        /// Adds the WiFi list export to the shared configuration set. It takes the "Wifi" child
        /// record set of the first WiFiList record, and requires a TELTERACodeplug target with a
        /// configuration UUID and a visible WiFiList set.
        /// </summary>
        private static void ProcessWiFiList(ContextForWriteTarget contextForWriteTarget, FileSet config)
        {
            var target = GetTargetCodeplug(contextForWriteTarget) as TELTERACodeplug;
            if (target != null && target.ConfigurationUuid.HasValue)
            {
                var wifiList = GetBLDocument(contextForWriteTarget).Root.GetRecSetOfTopLevel("WiFiList");
                if (wifiList != null && wifiList[0] != null && wifiList.Visible)
                {
                    var set = wifiList[0].GetChild("Wifi") as IRecSet;

                    FileItem fi = new FileItem
                    {
                        Name = "WiFiList",
                        FileContent = Encoding.UTF8.GetBytes(ExportWiFiListToXml(set))
                    };
                    config.FileItemsList.Add(fi);
                }
            }
        }

        /// <summary>
        /// Looks up the "ModelNumber" child of the document's current radio. It returns its string
        /// value, or null when no such child exists.
        /// </summary>
        private static string GetRadioModelNumber(IRecSet set)
        {
            var node = set.Document.CurRadio.Children.Where(x => x.Name == "ModelNumber").FirstOrDefault();
            if (node == null)
            {
                return null;
            }

            return (node as IStrField).Value;
        }

        /// <summary>
        /// Builds a wap-provisioningdoc listing each WiFi network's SSID, security mode and key.
        /// The radio's model number selects one of two layouts. In the legacy layout (isModXml),
        /// one characteristic holds every network and each parm carries a 1-based index. In the
        /// other layout, each network gets its own characteristic.
        /// </summary>
        public static string ExportWiFiListToXml(IRecSet wifiSet)
        {
            string modelNumber = GetRadioModelNumber(wifiSet);
            // A missing or blank model number stops the export with an exception, because the
            // layout cannot be chosen without it.
            if (String.IsNullOrWhiteSpace(modelNumber))
            {
                throw new CommonException(CommonErrorCode.MISSING_MOD_NUMBER_IN_READ_RESPONSE, "Cannot recognize radio model");
            }

            // if true, create modified xml format for XT device
            bool isModXml = Pritatro.Common.Communication.CommonUtil.TelteraDeviceInfoConverters.DoesRadioNeedsWiFiLegacyConfig(modelNumber);
            
            //Setup the tag/attr names
            string tagCharacteristicName = "WIFI_CONFIG";
            // Both layouts share the WIFI_CONFIG characteristic type but use different parm names
            // for the same four values.
            string attrSSID = isModXml ? "WIFI_STA_SSID" : "WIFI_SSID";
            string attrEncryption = isModXml ? "WIFI_STA_SECMODE" : "WIFI_SEC_MODE";
            string attrPSK = isModXml ? "WIFI_STA_PSK" : "WIFI_WPA_PSK";
            string attrWEP41 = isModXml ? "WIFI_STA_WEP_KEY" : "WIFI_WEP_KEY";
            string notConfigured = "NotConfigured";

            XmlDocument doc = new XmlDocument();
            //Add the xml declaration
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", isModXml ? null : "yes"));

            //Add the root tag for the document
            XmlElement tagWapProvisioningdoc = doc.CreateElement("wap-provisioningdoc");
            if (isModXml)
            {
                tagWapProvisioningdoc.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                tagWapProvisioningdoc.SetAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
            }
            tagWapProvisioningdoc.SetAttribute("version", "1.1");
            doc.AppendChild(tagWapProvisioningdoc);

            // Mod add single characteristic tag for all wifi networks
            XmlElement tagCharacteristic = null;
            // In the legacy layout the single characteristic is added up front. So an empty or
            // null set still produces one empty characteristic, whereas the other layout produces
            // a root with no children.
            if (isModXml)
            {
                tagCharacteristic = doc.CreateElement("characteristic");
                tagCharacteristic.SetAttribute("type", tagCharacteristicName);
                tagWapProvisioningdoc.AppendChild(tagCharacteristic);
            }

            if (wifiSet != null && wifiSet.Count() > 0)
            {
                int index = 1;
                foreach (var record in wifiSet)
                {
                    if (!isModXml)
                    {
                        tagCharacteristic = doc.CreateElement("characteristic");
                        tagCharacteristic.SetAttribute("type", tagCharacteristicName);
                        tagWapProvisioningdoc.AppendChild(tagCharacteristic);
                    }

                    // Add the SSID tag
                    IField field = record.GetField("TELTERAWiFiSSID");
                    XmlElement ssid = doc.CreateElement("parm");
                    ssid.SetAttribute("name", attrSSID);
                    ssid.SetAttribute("value", (field as IStrField).Value);
                    if (isModXml)
                    {
                        ssid.SetAttribute("index", index.ToString(CultureInfo.InvariantCulture));
                    }
                    tagCharacteristic.AppendChild(ssid);

                    // Add the Encryption tag
                    // MOD wifi only takes 1 of 3 settings - Open, WPA-PSK, or WEP so match the 'enum' to get the config name
                    field = record.GetField("TELTERAWiFiEncryption");
                    // The security mode text comes from the static string array on Definitions
                    // named after the field. The array is indexed by the key of the choice whose
                    // name equals the field's current value. For example, a value whose choice has
                    // key 2 writes element [2]. If no choice matches, First throws.
                    FieldInfo encryptionValues = typeof(Definitions).GetField(field.Name);
                    int valueIndex = ((field as IListField).ValueChoiceMap.First(m => (m.Value.Name == (field as IListField).Value)).Key);
                    string strEncryption = (encryptionValues.GetValue(null) as string[])[valueIndex];
                    XmlElement encryption = doc.CreateElement("parm");
                    encryption.SetAttribute("name", attrEncryption);
                    encryption.SetAttribute("value", strEncryption);
                    if (isModXml)
                    {
                        encryption.SetAttribute("index", index.ToString(CultureInfo.InvariantCulture));
                    }
                    tagCharacteristic.AppendChild(encryption);

                    // Add the PSK tag
                    IField secret = record.GetField("TELTERAWiFiPassword");
                    strEncryption = notConfigured;
                    // The password is written as the PSK only when WPA/WPA2-PSK is selected. Any
                    // other mode leaves the NotConfigured marker.
                    if ((field as IListField).Value == TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_WPAWPA2PSK.Key)
                    {
                        strEncryption = (secret as IStrField).Value;
                    }
                    XmlElement encShared = doc.CreateElement("parm");
                    encShared.SetAttribute("name", attrPSK);
                    encShared.SetAttribute("value", strEncryption);
                    if (isModXml)
                    {
                        encShared.SetAttribute("index", index.ToString(CultureInfo.InvariantCulture));
                    }
                    // Only Mod includes the tag when it's not configured
                    if (isModXml || strEncryption != notConfigured)
                    {
                        tagCharacteristic.AppendChild(encShared);
                    }

                    // Add the WEP41 tag
                    strEncryption = notConfigured;
                    // The same password field supplies the WEP key, but only when WEP is the
                    // selected mode. For any one network, at most one of the PSK and WEP parms
                    // carries the real secret.
                    if ((field as IListField).Value == TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_WEP.Key)
                    {
                        strEncryption = (secret as IStrField).Value;
                    }
                    XmlElement encWEP = doc.CreateElement("parm");
                    encWEP.SetAttribute("name", attrWEP41);
                    encWEP.SetAttribute("value", strEncryption);
                    if (isModXml)
                    {
                        encWEP.SetAttribute("index", index.ToString(CultureInfo.InvariantCulture));
                    }
                    // Only Mod includes the tag when it's not configured
                    if (isModXml || strEncryption != notConfigured)
                    {
                        tagCharacteristic.AppendChild(encWEP);
                    }

                    // The index counts networks from 1 in set order. Only the legacy layout writes
                    // it.
                    index++;
                }
            }

            return TELTERAXmlUtility.FormatXmlDocument(doc);
        }

        /// <summary>
        /// Adds the white list export to the shared configuration set when the target has a
        /// configuration UUID and the WhiteList set has a first record. Visibility of the set is
        /// not part of this condition.
        /// </summary>
        private static void ProcessWhiteList(ContextForWriteTarget contextForWriteTarget, PbaObject pba, FileSet config)
        {
            var target = GetTargetCodeplug(contextForWriteTarget) as TELTERACodeplug;
            if (target != null && target.ConfigurationUuid.HasValue)
            {
                var whiteList = GetBLDocument(contextForWriteTarget).Root.GetRecSetOfTopLevel("WhiteList");
                if (whiteList != null && whiteList[0] != null)
                {
                    var set = whiteList[0].GetChild("WhiteApp") as IRecSet;

                    FileItem fi = new FileItem
                    {
                        Name = "WhiteList",
                        FileContent = Encoding.UTF8.GetBytes(ExportWhiteListToXml(set))
                    };
                    config.FileItemsList.Add(fi);
                }
            }
        }

        /// <summary>
        /// Writes one package element per white-list record, each with label, hash, id, version and
        /// networkMode attributes. A null or empty set yields just the msiApplicationWhitelist
        /// root.
        /// </summary>
        private static string ExportWhiteListToXml(IRecSet whiteAppListSet)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            var rootNode = doc.CreateElement("msiApplicationWhitelist");
            doc.AppendChild(rootNode);

            if (whiteAppListSet != null && whiteAppListSet.Count() > 0)
            {
                foreach (var whiteAppRecord in whiteAppListSet)
                {
                    var packageNode = doc.CreateElement("package");
                    IField field = whiteAppRecord.GetField("TELTERAWhiteListLabel");
                    packageNode.SetAttribute("label", (field as IStrField).Value); //Label
                    field = whiteAppRecord.GetField("TELTERAWhiteListHash");
                    packageNode.SetAttribute("hash", (field as IStrField).Value); //Hash
                    field = whiteAppRecord.GetField("TELTERAWhiteListID");
                    packageNode.SetAttribute("id", (field as IStrField).Value); //ID
                    field = whiteAppRecord.GetField("TELTERAWhiteListVersion");
                    packageNode.SetAttribute("version", (field as IStrField).Value); //Version

                    field = whiteAppRecord.GetField("TELTERAWhiteListNetworkMode");
                    // Network mode uses the same Definitions lookup as WiFi encryption: the choice
                    // key of the current value indexes the string array named after the field.
                    FieldInfo networkModeValues = typeof(Definitions).GetField(field.Name);
                    int valueIndex = ((field as IListField).ValueChoiceMap.First(m => (m.Value.Name == (field as IListField).Value)).Key);
                    string strNetworkMode = (networkModeValues.GetValue(null) as string[])[valueIndex];
                    packageNode.SetAttribute("networkMode", strNetworkMode); //NetworkMode

                    rootNode.AppendChild(packageNode);
                }
            }
            return TELTERAXmlUtility.FormatXmlDocument(doc);
        }

        /// <summary>
        /// Exports the APN list into its own "APNList" file set. This requires a TELTERACodeplug
        /// target with a configuration UUID and a non-empty, visible APNList set.
        /// </summary>
        private static void ProcessAPNList(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            var target = GetTargetCodeplug(contextForWriteTarget) as TELTERACodeplug;
            if (target != null && target.ConfigurationUuid.HasValue)
            {
                var apnList = GetBLDocument(contextForWriteTarget).Root.GetRecSetOfTopLevel("APNList");
                if (apnList != null && apnList.Count() > 0 && apnList.Visible)
                {
                    var apnSet = apnList[0].GetChild("APN") as IRecSet;
                    FileSet config = new FileSet("APNList");

                    FileItem fi = new FileItem
                    {
                        Name = "APNList",
                        FileContent = Encoding.UTF8.GetBytes(ExportAPNListToXml(apnSet) // the device requires "'" in the XML file.
                                                                .Replace("'", "&apos;")
                                                                .Replace('"', '\'')) // replace the quots to single quots                                                                                                                    
                    };
                    config.FileItemsList.Add(fi);
                    pba.FileSetList.Add(config);
                }
            }
        }

        /// <summary>
        /// Builds an apns root with version 8 and one apn element per record. When the set is null,
        /// empty or hidden, only the root is produced.
        /// </summary>
        private static string ExportAPNListToXml(IRecSet apnSet)
        {
            var doc = new XmlDocument();
            var declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(declaration);

            var apnsNode = doc.CreateElement("apns");
            doc.AppendChild(apnsNode);
            var versionAttr = doc.CreateAttribute("version");
            versionAttr.Value = "8";
            apnsNode.Attributes.Append(versionAttr);

            if (apnSet != null && apnSet.Count() > 0 && apnSet.Visible)
            {
                foreach (var record in apnSet)
                {
                    var apnNode = doc.CreateElement("apn");
                    apnsNode.AppendChild(apnNode);

                    var fieldCarrier = record.GetField("TELTERACarrier") as IStrField;
                    // String fields that are missing, or not string fields, are passed as empty.
                    // AddAttribute then drops them, so the apn element only lists attributes that
                    // have values.
                    AddAttribute(doc, apnNode, "carrier", (fieldCarrier != null ? fieldCarrier.Value : string.Empty));

                    var fieldMCC = record.GetField("PBBMCC") as IStrField;
                    AddAttribute(doc, apnNode, "mcc", (fieldMCC != null ? fieldMCC.Value : string.Empty));

                    var fieldMNC = record.GetField("PBBMNC") as IStrField;
                    AddAttribute(doc, apnNode, "mnc", (fieldMNC != null ? fieldMNC.Value : string.Empty));

                    var fieldApn = record.GetField("PBBAPN") as IStrField;
                    AddAttribute(doc, apnNode, "apn", (fieldApn != null ? fieldApn.Value : string.Empty));

                    var fieldType = record.GetField("TELTERAType") as IStrField;
                    AddAttribute(doc, apnNode, "type", (fieldType != null ? fieldType.Value : string.Empty));

                    // Protocol and roaming protocol are list fields. Their stored choice is turned
                    // into the device string through the same Definitions array lookup used
                    // elsewhere in this class.
                    IListField protocalField = record.GetField("TELTERAProtocol") as IListField;
                    int valueIndex = protocalField.ValueChoiceMap.First(m => m.Value.Name == protocalField.Value).Key;
                    string[] protocalValues = typeof(Definitions).GetField(protocalField.Name).GetValue(null) as string[];
                    string protocol = protocalValues[valueIndex];
                    record.GetField("TELTERAProtocol");
                    AddAttribute(doc, apnNode, "protocol", protocol);

                    IListField roamingProtocolField = record.GetField("TELTERARoamingProtocol") as IListField;
                    int valueIndex2 = roamingProtocolField.ValueChoiceMap.First(m => m.Value.Name == roamingProtocolField.Value).Key;
                    string[] roamingProtocolValues2 = typeof(Definitions).GetField(roamingProtocolField.Name).GetValue(null) as string[];
                    string roamingProtocol = roamingProtocolValues2[valueIndex2];
                    record.GetField("TELTERARoamingProtocol");
                    AddAttribute(doc, apnNode, "roaming_protocol", roamingProtocol);

                    var fieldProfileID = record.GetField("TELTERAProfileID") as IStrField;
                    AddAttribute(doc, apnNode, "profile_id", (fieldProfileID != null ? fieldProfileID.Value : string.Empty));

                    var fieldAuthtype = record.GetField("TELTERAAuthtype") as IStrField;
                    AddAttribute(doc, apnNode, "authtype", (fieldAuthtype != null ? fieldAuthtype.Value : string.Empty));

                    var fieldProxy = record.GetField("TELTERAProxy") as IStrField;
                    AddAttribute(doc, apnNode, "proxy", (fieldProxy != null ? fieldProxy.Value : string.Empty));

                    var fieldPort = record.GetField("TELTERAPort") as IStrField;
                    AddAttribute(doc, apnNode, "port", (fieldPort != null ? fieldPort.Value : string.Empty));

                    var fieldUser = record.GetField("TELTERAUser") as IStrField;
                    AddAttribute(doc, apnNode, "user", (fieldUser != null ? fieldUser.Value : string.Empty));

                    var fieldPassword = record.GetField("TELTERAPassword") as IStrField;
                    AddAttribute(doc, apnNode, "password", (fieldPassword != null ? fieldPassword.Value : string.Empty));

                    var fieldMMSC = record.GetField("PBBMMSC") as IStrField;
                    AddAttribute(doc, apnNode, "mmsc", (fieldMMSC != null ? fieldMMSC.Value : string.Empty));

                    var fieldMMSProxy = record.GetField("PBBMMSProxy") as IStrField;
                    AddAttribute(doc, apnNode, "mmsproxy", (fieldMMSProxy != null ? fieldMMSProxy.Value : string.Empty));

                    var fieldMMSPort = record.GetField("PBBMMSPort") as IStrField;
                    AddAttribute(doc, apnNode, "mmsport", (fieldMMSPort != null ? fieldMMSPort.Value : string.Empty));

                    var fieldMVNOType = record.GetField("PBBMVNOType") as IStrField;
                    AddAttribute(doc, apnNode, "mvno_type", (fieldMVNOType != null ? fieldMVNOType.Value : string.Empty));

                    var fieldMVNOMatchData = record.GetField("PBBMVNOMatchData") as IStrField;
                    AddAttribute(doc, apnNode, "mvno_match_data", (fieldMVNOMatchData != null ? fieldMVNOMatchData.Value : string.Empty));

                    var fieldBearer = record.GetField("TELTERABearer") as IStrField;
                    AddAttribute(doc, apnNode, "bearer", (fieldBearer != null ? fieldBearer.Value : string.Empty));

                    var fieldServer = record.GetField("TELTERAServer") as IStrField;
                    AddAttribute(doc, apnNode, "server", (fieldServer != null ? fieldServer.Value : string.Empty));

                    var fieldMTU = record.GetField("PBBMTU") as IStrField;
                    AddAttribute(doc, apnNode, "mtu", (fieldMTU != null ? fieldMTU.Value : string.Empty));
                }
            }

            return TELTERAXmlUtility.FormatXmlDocument(doc);
        }

        /// <summary>
        /// Appends an attribute only when the value is non-empty. A null or empty value, such as a
        /// blank proxy, leaves the attribute out rather than writing name="".
        /// </summary>
        private static void AddAttribute(XmlDocument doc, XmlElement apn, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var attr = doc.CreateAttribute(name);
                attr.Value = value;
                apn.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Builds the SiSeries configuration text from the given document, or from the record's
        /// document when none is given. The name argument plays no part in the result.
        /// </summary>
        public static string ExportSiSeriesToXml(IBLDocument document, IRecord record, string name)
        {
            return DeviceConfigToolkit.MakeConfigBuilder(document ?? record.Document,
                "SiSeries").Build();
        }

        /// <summary>
        /// Loads a ConfigurationSet XML file into the fields of one record, with DTD processing
        /// prohibited. Any failure inside, including the format check, a missing field or a bad
        /// value, surfaces as one generic "Invalid xml format" exception.
        /// </summary>
        public static void ImportSiSeriesFromXml(string file, IRecord record)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(ConfigurationSet));
                var configSet = new ConfigurationSet();
                configSet.Configuration.Activities.Clear();
                using (var sr = new StreamReader(file))
                {
                    using (XmlReader reader = new XmlTextReader(sr) { DtdProcessing = DtdProcessing.Prohibit })
                    {
                        // CanDeserialize only checks that the root element matches the
                        // ConfigurationSet type. Content errors surface later, from Deserialize or
                        // from the field updates.
                        if (!serializer.CanDeserialize(reader))
                        {
                            sr.Close();
                            throw new Exception("Invalid format");
                        }
                        configSet = (ConfigurationSet)serializer.Deserialize(reader);
                        reader.Close();
                    }
                }

                // Each of the five listed fields is tied to an app license. When that license is
                // absent, the field takes its default value instead of the file's value.
                bool isPremiumEnabled = ModelTieringApp.CurAppLicenses.Contains("HKP_MCS_Applications");
                bool isWiredEnabled = ModelTieringApp.CurAppLicenses.Contains("Si_Device_Wireless_Audio");
                Dictionary<string, bool> featureSet = new Dictionary<string, bool>()
                {
                    { "StatusApplication", isPremiumEnabled },
                    { "PrivateCallTelephonyKeypad", isPremiumEnabled },
                    { "MCS", isPremiumEnabled },
                    { "PairedRadioConnectionType", isWiredEnabled},
                    { "PairedRadioConnectionTypeBluetoothSelectable", isWiredEnabled}
                };

                
                // Only the device-wide, emergency button, P1, P2, video and photo groups are
                // copied property by property. Activities are handled separately below.
                List<object> objList = new List<object>();
                objList.Add(configSet.Configuration.DeviceWide);
                objList.Add(configSet.Configuration.Buttons.EmergencyButton);
                objList.Add(configSet.Configuration.Buttons.P1);
                objList.Add(configSet.Configuration.Buttons.P2);
                objList.Add(configSet.Configuration.Video);
                
                objList.Add(configSet.Configuration.Photo);


                foreach (var deviceWide in objList)
                {
                    foreach (PropertyInfo propertyInfo in deviceWide.GetType().GetProperties())
                    {
                        // Properties are matched to record fields by name, and properties with no
                        // field of that name are skipped.
                        IField field = record.GetField(propertyInfo.Name);
                        if (field != null)
                        {
                            // Property values are expected to be strings. A non-null value of
                            // another type fails the cast and ends in the generic exception.
                            var propertyValue = featureSet.Keys.Contains(field.Name) && !featureSet[field.Name] ? GetDefaultFieldValue(field) : propertyInfo.GetValue(deviceWide);
                            if (propertyValue != null)
                            {
                                SetIFieldValue(record, field, (string)propertyValue);
                            }
                        }
                    }
                }

                //The current indexing system does not maintain the indexes at import, As a result,
                //if there aren't emergency activities present we are manually setting it to false
                if (!configSet.Configuration.Activities.Any(x => x.Event == "Emergency"))
                {
                    var emergencyBinding = (record.GetField("Emergency") as IBoolField);
                    emergencyBinding.Value = false;
                }

                // Each activity's Event names a record field. A bool field is switched on, and any
                // other field receives the activity's Action converted by SetIFieldValue.
                foreach (var activity in configSet.Configuration.Activities)
                {
                    var feild = record.GetField(activity.Event);
                    if (feild is IBoolField)
                    {
                       feild.SetFieldValue(true);
                    }
                    else
                    {
                       SetIFieldValue(record, feild, activity.Action);
                    }
                }
            }
            catch
            {
                throw new Exception("Invalid xml format");
            }
        }

        /// <summary>
        /// Converts an imported string into the field's own value type. bool.Parse takes
        /// "true"/"false" in any letter case, and integers are parsed with the invariant culture.
        /// </summary>
        private static void SetIFieldValue(IRecord record, IField field, string value)
        {
            if (field is IStrField)
            {
                (field as IStrField).Value = value;
            }
            else if (field is IBoolField)
            {
                (field as IBoolField).Value = bool.Parse(value);
            }
            else if (field is IIntegerField)
            {
                (field as IIntegerField).Value = int.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (field is IListField)
            {
                // List values are the reverse of the export lookup: the value's position in the
                // Definitions array is used as the choice key. For example, "B" in {"A","B"} picks
                // ValueChoiceMap[1]. A value missing from the array gives index -1.
                string[] ldValueArr = typeof(Definitions).GetField(field.Name).GetValue(null) as string[];
                int valueIndex = ldValueArr.ToList().IndexOf(value);
                (field as IListField).Value = (field as IListField).ValueChoiceMap[valueIndex].Value.Name;
                // Setting the paired radio connection type also updates the selectable flags.
                // Bluetooth makes Bluetooth selectable and wired not. Wired makes wired
                // selectable. None makes standalone selectable and wired not. Flags not named for
                // a case keep their values.
                if (field.Name == "PairedRadioConnectionType")
                {
                    if ((field as IListField).Value == PairedRadioConnectionType_Lov.ID_BLUETOOTH.Key)
                    {
                        (record.GetField("PairedRadioConnectionTypeBluetoothSelectable") as IBoolField).Value = true;
                        (record.GetField("PairedRadioConnectionTypeWiredSelectable") as IBoolField).Value = false;
                    }
                    else if ((field as IListField).Value == PairedRadioConnectionType_Lov.ID_Wired.Key)
                    {
                        (record.GetField("PairedRadioConnectionTypeWiredSelectable") as IBoolField).Value = true;
                    }
                    else if ((field as IListField).Value == PairedRadioConnectionType_Lov.ID_None.Key)
                    {
                        (record.GetField("PairedRadioConnectionTypeStandaloneSelectable") as IBoolField).Value = true;
                        (record.GetField("PairedRadioConnectionTypeWiredSelectable") as IBoolField).Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a field's default value in the same string form the import file uses. Scalar
        /// fields return the text of their Default property. List fields map the default choice
        /// name through its key to the Definitions string, the inverse of SetIFieldValue. Any other
        /// field kind throws.
        /// </summary>
        public static string GetDefaultFieldValue(IField field)
        {
            string defaultValue = field.GetType().GetProperty("Default").GetValue(field).ToString();
            if (field is IStrField || field is IBoolField || field is IIntegerField)
            {
                return defaultValue;
            }
            if (field is IListField)
            {
                string[] ldValueArr = typeof(Definitions).GetField(field.Name).GetValue(null) as string[];
                int valueIndex = (field as IListField).ValueChoiceMap.First(x => x.Value.Name == defaultValue).Key;
                return ldValueArr[valueIndex];
            }
            throw new NotImplementedException("Cannot find default field value");
        }

        /// <summary>
        /// Turns the ShortcutList children of a SimpleTouch record into a serialized dashboard: one
        /// shortcut row per distinct Y value, with each row's app links ordered by X. For example,
        /// children at (Y=0,X=1), (Y=2,X=0) and (Y=0,X=0) give row 0 with X0 then X1, followed by
        /// row 2 with one link.
        /// </summary>
        public static string ExportSimpleTouchToXml(IRecord record)
        {
            var simpleTouchAppsSet = record.GetChild("ShortcutList") as IRecSet;

            var dashboardpanelElm = new DashboardPanel();
            var appwidget = new Appwidget();
            var simpleTouch = new SimpleTouchSerializer();

            // The dashboard always carries exactly one empty appwidget, whether or not there are
            // shortcuts.
            dashboardpanelElm.appwidget = new Appwidget[1];
            dashboardpanelElm.appwidget[0] = appwidget;

            var shortcutsIoList = new List<ShortcutsIO>();
            var rowsY = simpleTouchAppsSet.Children
                    .Select(m => (m.GetField("Y") as IIntegerField).Value)
                    .Distinct().OrderBy(v => v).ToList();
            foreach (var y in rowsY)
            {
                // Rows are grouped by the Y field and read in ascending order of the Y values
                // present, so every shortcut is exported whatever its row number.
                var applinksListOrderByX = simpleTouchAppsSet.Children
                        .Where(m => (m.GetField("Y") as IIntegerField).Value == y)
                        .OrderBy(p => (p.GetField("X") as IIntegerField).Value).ToList();
                if (applinksListOrderByX.Count > 0)
                {
                    var shortcutIo = new ShortcutsIO();
                    shortcutIo.Applinks = new Applink[applinksListOrderByX.Count];
                    for (int x = 0; x < applinksListOrderByX.Count; x++)
                    {
                        shortcutIo.Applinks[x] = new Applink();
                        shortcutIo.Applinks[x].className = (applinksListOrderByX[x].GetField("ClassName") as IStrField).Value;
                        shortcutIo.Applinks[x].packageName = (applinksListOrderByX[x].GetField("PackageName") as IStrField).Value;
                    }
                    shortcutsIoList.Add(shortcutIo);
                }
            }

            // With no shortcuts, shortcutsIO stays unset rather than becoming an empty array.
            if (shortcutsIoList.Count > 0)
            {
                dashboardpanelElm.shortcutsIO = new ShortcutsIO[shortcutsIoList.Count];
                for (int i = 0; i < shortcutsIoList.Count; i++)
                {
                    dashboardpanelElm.shortcutsIO[i] = shortcutsIoList[i];
                }
            }

            var dashboard = new Dashboard();
            dashboard.dashboardpanel = dashboardpanelElm;

            // The serializer writes to a file. Each call uses its own GUID-named temp directory,
            // so calls do not collide, and the directory is removed recursively once the text has
            // been read back as UTF-8.
            string tempDirectory = Path.GetTempPath();
            string directoryName = Guid.NewGuid().ToString();
            string fullDirectoryPath = Path.Combine(tempDirectory, directoryName);
            string tempFile = Path.Combine(fullDirectoryPath, Guid.NewGuid().ToString());
            Directory.CreateDirectory(fullDirectoryPath);

            simpleTouch.Serialize(dashboard, tempFile);
            string fullXml = File.ReadAllText(tempFile, Encoding.UTF8);
            if (Directory.Exists(fullDirectoryPath))
                Directory.Delete(fullDirectoryPath, true);

            return fullXml;
        }
    }
}
