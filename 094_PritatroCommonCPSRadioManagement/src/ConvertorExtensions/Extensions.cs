/*
 * Turns server entity models (radios, packages, configurations, data profiles and radio systems)
 * into the summary objects used by the radio-management UI, as extension methods. Radio summaries
 * start from Uuid and Timestamp, get their common fields from
 * RadioSummaryConverter.PopulateFromRadio, then add fields from the working codeplug when it is
 * present. Package summaries are built in layers: each specific ToSummary sets its own fields,
 * then an ASTRO or PCR helper adds its family's field and calls the base helper for the fields
 * every package shares. AutoConverToSummary chooses the specific overload from a package's runtime
 * type. No state is shared between calls.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConvertorExtensions
{
    public static class Extensions
    {
        #region Summary

        /// <summary>
        /// Builds a Matrix radio summary. The common radio fields come from the shared converter,
        /// and only ProvisioningName is added here from the working codeplug.
        /// </summary>
        public static MatrixRadioSummaryDTO ToSummary(this MatrixRadio radio)
        {
            // Uuid and Timestamp are set before the shared converter runs, so the summary carries
            // the radio's identity from the start.
            var result = new MatrixRadioSummaryDTO() { Uuid = radio.Uuid, Timestamp = radio.Timestamp };
            RadioSummaryConverter.PopulateFromRadio(result, new RadioSummaryDataContext(radio));
            // With no working codeplug, ProvisioningName stays at its default and the summary
            // holds only the common fields.
            if (radio.WorkingCodeplug != null)
            {
                var codeplug = radio.WorkingCodeplug as MatrixCodeplug;

                // ProvisioningName is filled only when a provisioning package is attached. It
                // holds that package's name, not its version.
                if (codeplug.Provisioning != null)
                {
                    result.ProvisioningName = codeplug.Provisioning.PackageName;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds an APX radio summary from the identity fields and the shared converter alone. No
        /// codeplug fields are added here.
        /// </summary>
        public static APXRadioSummaryDTO ToSummary(this APXRadio radio)
        {
            var result = new APXRadioSummaryDTO() { Uuid = radio.Uuid, Timestamp = radio.Timestamp };
            RadioSummaryConverter.PopulateFromRadio(result, new RadioSummaryDataContext(radio));

            return result;
        }

        /// <summary>
        /// Copies APX-specific data into an existing summary in place. Radio-level fields
        /// (ForeignIP, APXRadioType) are copied first. The codeplug fields are copied only when the
        /// working codeplug exists and really is an APXCodeplug; otherwise the codeplug fields are
        /// left as they were.
        /// </summary>
        private static void CopyAPXRaido2APXRadioSummary(APXRadioSummaryDTO summary, APXRadio radio)
        {
            summary.ForeignIP = radio.ForeignIP;
            summary.APXRadioType = radio.APXRadioType;

            if (radio.WorkingCodeplug != null)
            {
                // The 'as' cast yields null for a codeplug of another type, and the null check
                // below then skips the whole block of codeplug fields.
                var codeplug = radio.WorkingCodeplug as APXCodeplug;
                if (codeplug != null)
                {
                    summary.AstroPurchasedFlashCode = codeplug.AstroPurchasedFlashCode;
                    summary.PeerIP = codeplug.PeerIP;
                    summary.PeerIP_A41818 = codeplug.PeerIP_A41818;
                    summary.AskRequired = codeplug.AskRequired;
                    summary.BluetoothDUNPeerIP = codeplug.BluetoothDUNPeerIP;
                    summary.BluetoothDUNSubscriberIP = codeplug.BluetoothDUNSubscriberIP;
                    summary.BluetoothFriendlyName = codeplug.BluetoothFriendlyName;
                    summary.OtarID = codeplug.OtarID;
                    summary.SubscriberIP = codeplug.SubscriberIP;
                    summary.SubscriberIP_A41819 = codeplug.SubscriberIP_A41819;
                    summary.UserLoginUnitID = codeplug.UserLoginUnitID;
                    summary.UserName = codeplug.UserName;
                    summary.UserPIN = codeplug.UserPIN;
                    summary.RadioAliasEnable = codeplug.RadioAliasEnable;
                    summary.OtarEnable = codeplug.OtarEnable;
                    summary.AstroOtarEnable = codeplug.AstroOtarEnable;
                    summary.SecureOperation = codeplug.SecureOperation;
                    summary.AESEnable = codeplug.AESEnable;
                    summary.BluetoothDunPeerIpAssignmentType = codeplug.BluetoothDunPeerIpAssignmentType;
                    summary.BluetoothEnable = codeplug.BluetoothEnable;
                    summary.UserNameDisplayTextSize = codeplug.UserNameDisplayTextSize;
                    summary.UserLoginUnitIDTextSize = codeplug.UserLoginUnitIDTextSize;
                    summary.UserLoginUnitIDEnable = codeplug.UserLoginUnitIDEnable;
                    summary.AutomaticRegistrationServerAddress = codeplug.AutomaticRegistrationServerAddress;
                    summary.AstroPurchasedFlashCode = codeplug.AstroPurchasedFlashCode;
                    summary.UpgradeAbility = codeplug.UpgradeAbility;
                    summary.OwnerAdvKeyType = codeplug.OwnerAdvKeyType;
                    summary.DisableWriteProtect = codeplug.DisableWriteProtect;
                    summary.LocationEnable = codeplug.LocationEnable;
                    summary.LocationServerIPAddress = codeplug.LocationServerIPAddress;
                    summary.BluetoothPANNetworkBaseAddress = codeplug.BluetoothPANNetworkBaseAddress;
                    summary.P25LocationReporting = codeplug.P25LocationReporting;
                    summary.ArsMode = codeplug.ArsMode;
                    summary.DirectLocationRegistration = codeplug.DirectLocationRegistration;
                    // OwnerAdvKeyType decides which owner identifier is copied. A value of 0
                    // copies HomeSystemId, and 1 copies OwnerWacnId. Any other value copies
                    // neither, so both keep their earlier values. The check reads the summary
                    // field that was assigned a few lines above from the codeplug.
                    if (summary.OwnerAdvKeyType == 0)
                    {
                        summary.HomeSystemId = codeplug.HomeSystemId;
                    }
                    else if (summary.OwnerAdvKeyType == 1)
                    {
                        summary.OwnerWacnId = codeplug.OwnerWacnId;
                    }
                    // GroupDataJobId is read through radio.LastJob, so this line needs the radio's
                    // last job to be loaded whenever an APX codeplug is present.
                    summary.GroupDataJobId = radio.LastJob.GroupDataJobId;
                    summary.MaceSecureHardwareType = radio.MaceSecureHardwareType;
                }
            }
        }

        /// <summary>
        /// Adds the TELTERA home set name, the provisioning name and the firmware version from the
        /// working codeplug. Each one is copied only when its package reference is present, so any
        /// of them can stay at its default on its own.
        /// </summary>
        public static TELTERARadioSummaryDTO ToSummary(this TELTERARadio radio)
        {
            var result = new TELTERARadioSummaryDTO() { Uuid = radio.Uuid, Timestamp = radio.Timestamp };
            RadioSummaryConverter.PopulateFromRadio(result, new RadioSummaryDataContext(radio));
            if (radio.WorkingCodeplug != null)
            {
                // The cast assumes a TELTERA radio's working codeplug is a TELTERACodeplug. Its
                // members are read directly afterwards.
                var codeplug = radio.WorkingCodeplug as TELTERACodeplug;

                if (codeplug.TELTERAHomeSet != null)
                {
                    result.HomeSetPackageName = codeplug.TELTERAHomeSet.PackageName;
                }
                if (codeplug.Provisioning != null)
                {
                    result.ProvisioningName = codeplug.Provisioning.PackageName;
                }
                if (codeplug.TELTERAFirmware != null)
                {
                    result.TELTERAFirmwareVersion = codeplug.TELTERAFirmware.PackageVersion;
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the fields that every package has (file, dates, comment, identity) into a
        /// summary. A null package returns at once and leaves the summary unchanged. The family
        /// helpers and the generic fallback both rely on this.
        /// </summary>
        private static void ConvertPackageToSummary(Package package, PackageSummary summary)
        {
            if (package == null)
            {
                return;
            }

            summary.FileUuid = package.FileUuid;
            summary.CreatedDate = package.CreatedDate;
            summary.ModifiedDate = package.ModifiedDate;
            summary.Comment = package.Comment;
            summary.Timestamp = package.Timestamp;
            summary.Uuid = package.Uuid;
        }

        /// <summary>
        /// Fills a PCR package summary: the common fields first, then PackageGroup parsed from the
        /// package's string into a Guid.
        /// </summary>
        private static void ConvertPcrPackageToSummary(PCRPackage package, PCRPackageSummary summary)
        {
            ConvertPackageToSummary(package, summary);

            Guid guidGroup = Guid.Empty;
            // PackageGroup is stored as text on the entity and as a Guid on the summary. A string
            // that does not parse as a GUID, including null, gives Guid.Empty. A well-formed GUID
            // string gives that Guid.
            if (Guid.TryParse(package.PackageGroup, out guidGroup))
            {
                summary.PackageGroup = guidGroup;
            }
            else
            {
                summary.PackageGroup = Guid.Empty;
            }
        }

        /// <summary>
        /// Fills an ASTRO package summary: the common fields plus PackageDescription, the one extra
        /// field ASTRO packages share.
        /// </summary>
        private static void ConvertAstroPackageToSummary(ASTROPackage package, ASTROPackageSummary summary)
        {
            ConvertPackageToSummary(package, summary);
            summary.PackageDescription = package.PackageDescription;
        }

        /// <summary>
        /// Dispatches on the package's runtime type to the matching ToSummary overload, so callers
        /// holding a base Package reference get the derived summary type. The branches are tested
        /// in order and the first match wins. If one listed type derives from another, the more
        /// derived type has to stay above its base here. A package that matches no branch reaches
        /// the NotSupportedException at the end.
        /// </summary>
        public static PackageSummary AutoConverToSummary(this Package package)
        {
            if (package is ASTROFirmware)
            {
                //call right summary extension method to convert
                return ToSummary(package as ASTROFirmware);
            }
            else if (package is ASTROLanguagePack)
            {
                return ToSummary(package as ASTROLanguagePack);
            }
            else if (package is ASTROVoiceAnnouncement)
            {
                return ToSummary(package as ASTROVoiceAnnouncement);
            }
            else if (package is ASTROCACertificates)
            {
                return ToSummary(package as ASTROCACertificates);
            }
            else if (package is PCRFirmwareCodeplugPairGroup)
            {
                return ToSummary(package as PCRFirmwareCodeplugPairGroup);
            }
            else if (package is PCRFirmware)
            {
                return ToSummary(package as PCRFirmware);
            }
            else if (package is PCRLanguagePack)
            {
                return ToSummary(package as PCRLanguagePack);
            }
            else if (package is PCRVoiceAnnouncement)
            {
                return ToSummary(package as PCRVoiceAnnouncement);
            }
            else if (typeof(PackageSummary) == package.GetType())
            {
                var result = new PackageSummary();
                ConvertPackageToSummary(package, result);
                return result;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Maps ASTRO firmware to its summary. A null package gives an empty summary instead of
        /// null, so callers can bind the result without a null check. The firmware-specific version
        /// and target fields are set in the initializer, and the shared ASTRO and base fields are
        /// added afterwards.
        /// </summary>
        public static ASTROFirmwareSummary ToSummary(this ASTROFirmware package)
        {
            if (package == null)
            {
                return new ASTROFirmwareSummary();
            }

            ASTROFirmwareSummary result = new ASTROFirmwareSummary()
            {
                PackageName = package.PackageName,
                PackageVersion = package.PackageVersion,
                HfwsFlag = package.HfwsFlag,
                DspVersion = package.DspVersion,
                SoftwareVersion = package.SoftwareVersion,
                MaceFlashVersion = package.MaceFlashVersion,
                PsdtVersion = package.PsdtVersion,
                OptBrdHwHostVersion = package.OptBrdHwHostVersion,
                LTEOptBrdHwHostVersion = package.LTEOptBrdHwHostVersion,
                ConBrdHwHostVersion = package.ConBrdHwHostVersion,
                TargetModel = package.TargetModel,
                ReferenceCount = package.ReferenceCount,
                IsFreonFirmwareUpgradeFile = package.IsFreonFirmwareUpgradeFile,
                IsOMAPFirmwareUpgradeFile = package.IsOMAPFirmwareUpgradeFile,
                BaseSoftwareVersion = package.BaseSoftwareVersion,
                BuildTimestamp = package.BuildTimestamp,
                TargetRelease = package.TargetRelease,
                TargetReleaseType = package.TargetReleaseType
            };

            ConvertAstroPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Maps a PCR firmware/codeplug pair group. A null package gives an empty summary. The
        /// pair-specific versions, region, size and firmware mode come from the entity, and the PCR
        /// helper then adds the common fields and the parsed PackageGroup.
        /// </summary>
        public static PCRFirmwareCodeplugPairGroupSummary ToSummary(this PCRFirmwareCodeplugPairGroup package)
        {
            if (package == null)
            {
                return new PCRFirmwareCodeplugPairGroupSummary();
            }

            PCRFirmwareCodeplugPairGroupSummary result = new PCRFirmwareCodeplugPairGroupSummary()
            {
                PackageName = package.PackageName,
                FirmwareVersion = package.FirmwareVersion,
                SecondaryFirmwareVersion = package.SecondaryFirmwareVersion,
                CodeplugVersion = package.CodeplugVersion,
                Region = package.Region,
                Size = package.Size,
                ReferenceCount = package.ReferenceCount,
                IsUpdating = package.IsUpdating,
                RDate = package.RDate,
                FirmwareRegion = package.FirmwareRegion,
                FirmwareMode = package.FirmwareMode
            };

            ConvertPcrPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// A PCR firmware package uses the same summary type as a firmware/codeplug pair group.
        /// FirmwareVersion and SecondaryFirmwareVersion come from the package's PackageVersion and
        /// SecondaryPackageVersion. CodeplugVersion, Region, Size and the other pair-only fields
        /// stay at their defaults.
        /// </summary>
        public static PCRFirmwareCodeplugPairGroupSummary ToSummary(this PCRFirmware package)
        {
            // The result is created before the null check, so a null package returns this empty
            // summary rather than null.
            var result = new PCRFirmwareCodeplugPairGroupSummary();

            if (package == null)
            {
                return result;
            }

            result.PackageName = package.PackageName;
            result.FirmwareVersion = package.PackageVersion;
            result.SecondaryFirmwareVersion = package.SecondaryPackageVersion;
            result.TargetModel = package.TargetModel;
            result.BaseSoftwareVersion = package.BaseSoftwareVersion;
            result.FirmwareRegion = package.FirmwareRegion;
            result.FirmwareMode = package.FirmwareMode;

            ConvertPcrPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Maps an ASTRO language pack. A null package gives an empty summary.
        /// </summary>
        public static ASTROLanguagePackSummary ToSummary(this ASTROLanguagePack package)
        {
            if (package == null)
            {
                return new ASTROLanguagePackSummary();
            }

            ASTROLanguagePackSummary result = new ASTROLanguagePackSummary()
            {
                PackageName = package.PackageName,
                PackageVersion = package.PackageVersion,
                PackageLanguage = package.PackageLanguage,
                LpID = package.LpID,
                CompatibleVersion = package.CompatibleVersion,
                ReferenceCount = package.ReferenceCount,
                FileSize = package.RMFile != null ? package.RMFile.Length : null
            };

            ConvertAstroPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Maps a PCR language pack. Its PackageID goes to the summary's LpID, so ASTRO and PCR
        /// language pack summaries expose the identifier under the same name.
        /// </summary>
        public static PCRLanguagePackSummary ToSummary(this PCRLanguagePack package)
        {
            if (package == null)
            {
                return new PCRLanguagePackSummary();
            }

            PCRLanguagePackSummary result = new PCRLanguagePackSummary()
            {
                PackageName = package.PackageName,
                PackageVersion = package.PackageVersion,
                LpID = package.PackageID,
                LanguagePackFamily = package.LanguagePackFamily,
                ReferenceCount = package.ReferenceCount,
                FileSize = package.RMFile != null ? package.RMFile.Length : null
            };

            ConvertPcrPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Maps an ASTRO voice announcement using only name, version and reference count. The
        /// shared ASTRO helper then adds the description and common fields. A null package gives an
        /// empty summary.
        /// </summary>
        public static ASTROVoiceAnnouncementSummary ToSummary(this ASTROVoiceAnnouncement package)
        {
            if (package == null)
            {
                return new ASTROVoiceAnnouncementSummary();
            }

            ASTROVoiceAnnouncementSummary result = new ASTROVoiceAnnouncementSummary()
            {
                PackageName = package.PackageName,
                PackageVersion = package.PackageVersion,
                ReferenceCount = package.ReferenceCount
            };

            ConvertAstroPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Maps an ASTRO CA certificates package the same way as a voice announcement: name,
        /// version, reference count, then the shared ASTRO and base fields. A null package gives an
        /// empty summary.
        /// </summary>
        public static ASTROCACertificatesSummary ToSummary(this ASTROCACertificates package)
        {
            if (package == null)
            {
                return new ASTROCACertificatesSummary();
            }

            ASTROCACertificatesSummary result = new ASTROCACertificatesSummary()
            {
                PackageName = package.PackageName,
                PackageVersion = package.PackageVersion,
                ReferenceCount = package.ReferenceCount
            };

            ConvertAstroPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Maps a PCR voice announcement using only name and reference count, then the PCR helper
        /// fields. No version is copied. A null package gives an empty summary.
        /// </summary>
        public static PCRVoiceAnnouncementSummary ToSummary(this PCRVoiceAnnouncement package)
        {
            if (package == null)
            {
                return new PCRVoiceAnnouncementSummary();
            }

            PCRVoiceAnnouncementSummary result = new PCRVoiceAnnouncementSummary()
            {
                PackageName = package.PackageName,
                ReferenceCount = package.ReferenceCount
            };

            ConvertPcrPackageToSummary(package, result);
            return result;
        }

        /// <summary>
        /// Builds a configuration view summary. APX configurations get an
        /// APXConfigurationViewSummary, which adds the original flash code, model number, CFS and
        /// options fields. Every other configuration gets the base summary. Both branches read
        /// ModifiedDate and VersionStamp from ConfigurationExt, so that related object must be
        /// present.
        /// </summary>
        public static ConfigurationViewSummary ToSummary(this Configuration item)
        {
            // The 'as' test decides which summary type is returned. Any Configuration that is not
            // an APXConfiguration falls through to the base summary below.
            var apxConfig = item as APXConfiguration;
            if (apxConfig != null)
            {
                return new APXConfigurationViewSummary()
                {
                    Name = item.Name,
                    Uuid = item.Uuid,
                    Comment = item.Comment,
                    CreatedDate = item.CreatedDate,
                    DBNodeUuid = item.DBNodeUuid,
                    ModifiedDate = item.ConfigurationExt.ModifiedDate,
                    RadioCount = item.RadioCount,
                    Timestamp = item.Timestamp,
                    VersionStamp = item.ConfigurationExt.VersionStamp,
                    ProductLine = (int)item.ProductFamily,
                    OrginalCPVersion = item.OrginalCPVersion,
                    Original_RadioSN = item.Original_RadioSN,
                    Original_FirmwareVersion = item.Original_FirmwareVersion,
                    OriginalFlashCode = apxConfig.OriginalFlashCode,
                    OriginalModelNumber = apxConfig.OriginalModelNumber,
                    Original_CFS = apxConfig.Original_CFS,
                    Original_OptionsWithPCI = item.Original_OptionsWithPCI
                };
            }

            // The non-APX summary sets the same common fields as the APX branch and leaves out the
            // APX-only original values.
            return new ConfigurationViewSummary()
            {
                Name = item.Name,
                Uuid = item.Uuid,
                Comment = item.Comment,
                CreatedDate = item.CreatedDate,
                DBNodeUuid = item.DBNodeUuid,
                ModifiedDate = item.ConfigurationExt.ModifiedDate,
                RadioCount = item.RadioCount,
                Timestamp = item.Timestamp,
                VersionStamp = item.ConfigurationExt.VersionStamp,
                ProductLine = (int)item.ProductFamily,
                OrginalCPVersion = item.OrginalCPVersion,
                Original_RadioSN = item.Original_RadioSN,
                Original_FirmwareVersion = item.Original_FirmwareVersion

            };            
        }
        #endregion Summary

        #region ODL

        /// <summary>
        /// Maps an APX data profile to its summary. Several fields are renamed on the way:
        /// AirInterfaceAddress becomes AirInterfaceIP, InheritFlag becomes AutoGenerateIPs, Name
        /// becomes ProfileName, and the Astro Bluetooth DUN addresses become BluetoothDUNPeerIP and
        /// BluetoothDUNSubscriberIP.
        /// </summary>
        public static APXDataProfileSummary ToSummary(this APXDataProfile dataProfile)
        {
            var result = new APXDataProfileSummary()
            {
                CodeplugUuid = dataProfile.CodeplugUuid,
                AirInterfaceIP = dataProfile.AirInterfaceAddress,
                BluetoothDUNPeerIP = dataProfile.AstroBluetoothDunPeerIp,
                BluetoothDUNSubscriberIP = dataProfile.AstroBluetoothDunSubscriberIp,
                AutoGenerateIPs = dataProfile.InheritFlag,
                ProfileName = dataProfile.Name,
                PeerIP = dataProfile.PeerIP,
                SubscriberIP = dataProfile.SubscriberIP,
                SystemType = dataProfile.SystemType,
                PacketDataMode = dataProfile.PacketDataMode,
                NatEnable = dataProfile.NatEnable,
                BluetoothDunPeerIpAssignmentType = dataProfile.BluetoothDunPeerIpAssignmentType,
                ArsMode = dataProfile.ArsMode,
                AutomaticRegistrationServerAddress = dataProfile.AutomaticRegistrationServerAddress
            };

            // Uuid and Timestamp are assigned after the initializer. They are copied straight from
            // the profile, as the other summaries do.
            result.Uuid = dataProfile.Uuid;
            result.Timestamp = dataProfile.Timestamp;
            return result;
        }

        #endregion

        #region System

        /// <summary>
        /// Combines an APX system entry with facts about the radio that owns it. The system
        /// identity comes from the entity, and the serial number, radio Uuid, job status, alias,
        /// template and status come from the radio.
        /// </summary>
        public static APXRadioSystemSummary ToSummary(this APXRadioSystem entity,APXRadio radio)
        {
            var result = new APXRadioSystemSummary { Uuid = entity.Uuid };
            result.SystemSubType = entity.SystemSubType;
            result.SystemId = entity.SystemId;
            result.SystemType = entity.SystemType;
            result.SystemName = entity.SystemName;
            result.RadioId = entity.RadioId;
            result.Timestamp = entity.Timestamp;
            // JobStatus is filled only when the radio has a last job. Otherwise it stays at its
            // default.
            if (radio.LastJob != null)
            {
                result.JobStatus = radio.LastJob.JobStatus;
            }
            result.SerialNumber = radio.SerialNumber;
            result.RadioUuid = radio.Uuid;
            // RadioStatus is copied whenever a working codeplug exists, even if that codeplug is
            // not an APXCodeplug. RadioAlias and TemplateName need the APX cast to succeed, and
            // TemplateName also needs a template to be attached.
            if (radio.WorkingCodeplug != null)
            {
                var codeplug=radio.WorkingCodeplug as APXCodeplug;
                if (codeplug != null)
                {
                    result.RadioAlias = codeplug.RadioAlias;
                    if (codeplug.Template != null)
                    {
                        result.TemplateName =codeplug.Template.Name;
                    }
                }

                result.RadioStatus = radio.RadioStatus;
            }
            return result;
        }

        /// <summary>
        /// Combines a PCR system entry with its Matrix radio. The system's repeater, controller,
        /// site and DMR3 fields come from rawData, and the serial number, radio Uuid, product
        /// family, group and configuration come from the radio.
        /// </summary>
        public static PCRRadioSystemSummary ToSummary(this PCRRadioSystem rawData ,MatrixRadio radio)
        {
            var result = new PCRRadioSystemSummary { Uuid = rawData.Uuid };
            result.RepeaterId = rawData.RepeaterId;
            result.ControllerId = rawData.ControllerId;
            result.RedundancyGroupId = rawData.RedundancyGroupId;
            result.ControllerRedundancyGroupId = rawData.ControllerRedundancyGroupId;
            result.NetworkId = rawData.NetworkId;
            result.DMR3SystemAlias = rawData.DMR3SystemAlias;
            // ConvPersAlias is filled from DMR3SystemAlias, the same source as the line above, so
            // both summary fields carry the same alias.
            result.ConvPersAlias = rawData.DMR3SystemAlias;
            result.SiteId = rawData.SiteId;
            result.SiteAlias = rawData.SiteAlias;
            result.SUId = rawData.SUId;
            result.DMR3FNEType = rawData.DMR3FNEType;
            result.DMR3AuthenticationKey = rawData.DMR3AuthenticationKey;
            result.CodeplugUuid = rawData.CodeplugUuid;
            result.Timestamp = rawData.Timestamp;
            result.DMR3SystemUUID = rawData.DMR3SystemUUID;
            result.SerialNumber = radio.SerialNumber;
            result.RadioUuid = radio.Uuid;
            // The radio's product family is cast to the nullable ProductFamily enum. A null on the
            // radio side stays null in the summary.
            result.ProductFamily = (ProductFamily?)radio.ProductFamily;
            result.GroupUuid = radio.GroupUuid;
            // Alias and configuration details need both a working codeplug and a successful
            // MatrixCodeplug cast. Otherwise they keep their defaults.
            if (radio.WorkingCodeplug != null)
            {
                var codeplug = radio.WorkingCodeplug as MatrixCodeplug;
                if (codeplug != null)
                {
                    result.RadioAlias = codeplug.RadioAlias;
                    var configuration = codeplug.Configuration;
                    // ConfigurationUuid and ConfigurationName are set together and only when a
                    // configuration is attached. They are either both filled or both left at their
                    // defaults.
                    if (configuration != null)
                    {
                        result.ConfigurationUuid = configuration.Uuid;
                        result.ConfigurationName = configuration.Name;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
