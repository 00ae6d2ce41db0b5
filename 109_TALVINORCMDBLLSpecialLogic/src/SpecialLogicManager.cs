/*
 * Bridges codeplug data between the editable IBLDocument, packed PBA objects and the Radio,
 * Codeplug and CruncherData entities for several product families. Validation fields are picked
 * per family, per model flag and per codeplug version, then resolved and flattened through
 * _compileIntegration. Before a write, named file sets are rebuilt on the PBA: voice
 * announcements, sensor files, license, WoC configuration, welcome bitmap and provisioning. After
 * a read, they are synced back into document record sets and codeplug lists, with file contents
 * staged in temporary files. Password settings and device identity move both ways between document
 * and entities. Upgrade, recover and restore paths either go through RadioUpgrade or edit a
 * document made from the PBA and compile it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.Pba;
using BL.Core.Interface;
using System.IO;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Text.RegularExpressions;
using BL.Compile.Interface.Parameters;
using System.Data;
using System.Collections;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using System.Diagnostics;
using Pritatro.CommonCPS.Common.CommonUtility;
using TALVINOR.CMDBLL.SpecialLogic.ProvisioningSpecialHandling;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using CcpProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;
using BL.Utility;
using BL.Operations.Interface;
using Force.DeepCloner;
using PCR.SpecialFeatures;
using CommonUtility;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using BL.RFHooksInterfaces;
using TALVINOR.Upgrade.Operations;
using TALVINOR.RadioFeatures.Utility;
using BL.PackageProcessor;


namespace TALVINOR.CMDBLL.SpecialLogic
{
    /// <summary>
    /// PCR上层Codeplug数据处理
    /// </summary>   
    [Mode(IsCpsMode = false)]

    public class SpecialLogicManager : CMDBLLLogicManager
    {
        /// <summary>
        /// Field-level engine for all PBA work done here: resolving validation fields, extracting
        /// field values, importing, turning a PBA into an editable ICPDocument and compiling it
        /// back, and listing data block types for a family and version.
        /// </summary>
        private readonly ICompileIntegration _compileIntegration;
        /// <summary>
        /// Used only by FillAdditionalInfoForUpgrade, to rebuild a radio-only document from stored
        /// Radio and Codeplug entities so that its Band field can be read.
        /// </summary>
        private readonly IRadioData_Operations _radioDataOperations;

        /// <summary>
        /// Directory prefix for voice announcement file items. ProcessVoiceAnnouncementsForWrite
        /// joins it to PackageName by plain string concatenation, so the trailing slash must stay
        /// or the name would be glued onto the last directory.
        /// </summary>
        public const string VAPATH = "/opt/pcr/rel/data/va/";
        /// <summary>
        /// Directory prefix for sensor file items, joined by concatenation in both
        /// ProcessBluetoothSensorForWrite and ProcessBluetoothSensorFilesForExport; it needs its
        /// trailing slash for the same reason as VAPATH.
        /// </summary>
        public const string TEDSPATH = "/opt/pcr/rel/data/teds/";
        /// <summary>
        /// A complete file path, not a prefix: ProccessCllLicenseForWrite uses it as-is for the
        /// PARADISE license item and appends no name.
        /// </summary>
        public const string LICPATH = "/opt/pcr/rel/data/lic/License.lic";
        /// <summary>
        /// Prefix for WoC configuration files. Unlike the other prefixes it is joined through
        /// Path.Combine, which inserts a separator itself when one is missing.
        /// </summary>
        public const string WOCCONFIGFILEPATH = "/opt/pcr/rel/data/kodiak/json/";

        /// <summary>
        /// Only stores the two services. The class keeps no other instance state, so results depend
        /// on the arguments, these services, the static regex and the
        /// PCR_ContextForWriteTargetHelper singleton.
        /// </summary>
        public SpecialLogicManager(ICompileIntegration compileIntegration, IRadioData_Operations radioDataOperations)
        {
           
            _compileIntegration = compileIntegration;
            _radioDataOperations = radioDataOperations;
        }

        /// <summary>
        /// Picks the family-specific builder. Each builder assembles ValidationInformation names
        /// and lets _compileIntegration turn them into concrete ValidationField entries located in
        /// the PBA.
        /// </summary>
        public override List<ValidationField> PopulateValidationFields(PbaObject pba, ContextForWriteTarget contextForWriteTarget, ProductFamily productFamily, DeviceInfo devInfo)
        {
            // MATRIX shares the matrix builder with one other family. PARADISE, PARADISELIGHT and
            // NILE share a single builder that branches internally on the family and on model
            // flags.
            switch (productFamily)
            {
                case ProductFamily.MATRIX:
                case ProductFamily.MOTOTRBO:
                    return PopulateValidationField_Matrix(pba, contextForWriteTarget, productFamily, devInfo);
                case ProductFamily.PARADISE:
                case ProductFamily.PARADISELIGHT:
                case ProductFamily.NILE:
                    return PopulateValidationField_ParadiseOrParadiseLight(pba, contextForWriteTarget, productFamily, devInfo);
                case ProductFamily.PHOENIX:
                    return PopulateValidationField_Phoenix(pba, devInfo);
                case ProductFamily.MATRIXREPEATER:
                    return PopulateValidationField_MatrixRepeater(pba, contextForWriteTarget,  devInfo);
                case ProductFamily.PARADISEREPEATER:
                    return PopulateValidationField_ParadiseRepeater(pba, contextForWriteTarget, devInfo);
            }
            // Families without a case, such as PCR, get null rather than an empty list, so callers
            // that append to the result must handle null.
            return null;
        }

        /// <summary>
        /// Upgrade validation is the normal field set plus three merged last-programmed fields
        /// (date, time and source) from PopulateAdditionalUpgradeValidationField. changeIndicator
        /// is not consulted here.
        /// </summary>
        public override List<ValidationField> PopulateUpgradeValidationFields(PbaObject pba, ContextForWriteTarget contextForWriteTarget, int? changeIndicator, ProductFamily productFamily, DeviceInfo devInfo)
        {
            var result = PopulateValidationFields(pba, contextForWriteTarget, productFamily, devInfo);
            var addInResult = PopulateAdditionalUpgradeValidationField(productFamily,  pba, devInfo);
            // Relies on productFamily being one of the families PopulateValidationFields handles,
            // because its result is used directly.
            result.AddRange(addInResult);
            return result;
        }

        /// <summary>
        /// Delegates entirely to the shared helper singleton; no family-specific handling happens
        /// in this class.
        /// </summary>
        public override DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc)
        {
            return PCR_ContextForWriteTargetHelper.SingleInsance.GenerateDeviceInfofromBLDocument(doc);
        }

        /// <summary>
        /// Builds the compare list for a normal write. It holds the identity entries from
        /// PopulateBasicValidationInfosFromPBA, plus a DSP check and a DTP check when the
        /// codeplug's CFS options call for them.
        /// </summary>
        public override List<ValidationInfo> PopulateValidationInfosFromPBA(Codeplug codePlug, ContextForWriteTarget contextForWriteTarget)
        {
            // Passing null makes the codeplug version come from the known device info instead of
            // from a codeplug.
            var result = PopulateBasicValidationInfosFromPBA(null, contextForWriteTarget);
            // The codeplug must be a MatrixCodeplug; the cast throws InvalidCastException for any
            // other type. Its CFS XML is parsed again for each of the two checks.
            if (IsNeedCheckDspInfo(((MatrixCodeplug)codePlug).CFS, contextForWriteTarget))
            {
                // Requires the device to report IsDSPEnabled equal to true.ToString(), which is
                // "True". A mismatch is reported with NotMatchedDSPEnableStatus.
                var vi = new ValidationInfo("IsDSPEnabled", true.ToString(), ValidationMethod.COMPARE, (uint)CommonErrorCode.NotMatchedDSPEnableStatus, CommonErrorCode.NotMatchedDSPEnableStatus.ToString());
                result.Add(vi);
            }
            if (IsNeedCheckDtpInfo(((MatrixCodeplug)codePlug).CFS, contextForWriteTarget))
            {
                // Same COMPARE rule for IsDTPEnabled. It is added only when IsParadiseRepeater
                // holds and option 8 or 41 is active and visible.
                var vi = new ValidationInfo("IsDTPEnabled", true.ToString(), ValidationMethod.COMPARE, (uint)CommonErrorCode.NotMatchedDSPEnableStatus, CommonErrorCode.NotMatchedDSPEnableStatus.ToString());
                result.Add(vi);
            }
            return result;
        }

        /// <summary>
        /// For upgrades only the identity entries are checked, so no DSP or DTP entries are added.
        /// The version comes from the current codeplug when it has one.
        /// </summary>
        public override List<ValidationInfo> PopulateUpgradeValidationInfosFromPBA(Codeplug currentCodeplug, Codeplug targetCodeplug, ContextForWriteTarget contextForWriteTarget)
        {


            return PopulateBasicValidationInfosFromPBA(currentCodeplug, contextForWriteTarget);
        }

        /// <summary>
        /// Produces five ID/value pairs in a fixed order (UUID, ModelNumber, CodeplugVersion,
        /// Region, SerialNumber) from the device info kept in the write context. The cast requires
        /// that device info to be a PCRDeviceInfo.
        /// </summary>
        private List<ValidationInfo> PopulateBasicValidationInfosFromPBA(
            Codeplug currentCodeplug,
            ContextForWriteTarget contextForWriteTarget)
        {
            var retInfos = new List<ValidationInfo>();
            var knownDeviceInfo = (PCRDeviceInfo)PCR_ContextForWriteTargetHelper.SingleInsance.GetDeviceInfo(contextForWriteTarget);
            retInfos.Add(CreateValidationInfo("UUID", knownDeviceInfo.UUID));
            retInfos.Add(CreateValidationInfo("ModelNumber", knownDeviceInfo.ModelNumber));
            // A null codeplug or an empty CodeplugVersion falls back to the device's version.
            // Otherwise only the digits are kept, so "R09.04" becomes "0904".
            var codePlugVersion = 
                currentCodeplug == null
                || string.IsNullOrEmpty(currentCodeplug.CodeplugVersion)
                    ? knownDeviceInfo.CodeplugVersion
                    : KeepVersionNumberOnly(currentCodeplug.CodeplugVersion);
            retInfos.Add(CreateValidationInfo("CodeplugVersion", codePlugVersion));
            // Region is formatted with the invariant culture so the compared text does not vary
            // with the server's locale.
            retInfos.Add(CreateValidationInfo("Region", knownDeviceInfo.Region.ToString(CultureInfo.InvariantCulture)));
            retInfos.Add(CreateValidationInfo("SerialNumber", knownDeviceInfo.SerialNumber));
            return retInfos;
        }

        /// <summary>
        /// Fills only ID and Value. Comparison method and error fields keep whatever defaults
        /// ValidationInfo's parameterless constructor gives.
        /// </summary>
        private ValidationInfo CreateValidationInfo(string id, string value)
        {
            return new ValidationInfo { ID = id, Value = value };
        }

        /// <summary>
        /// Returns the update data already carried by the upgraded PBA. The device info and
        /// codeplug arguments are not read.
        /// </summary>
        public override UpdateDeviceData BuildUpdateDataForCruncher(ref DeviceInfo deviceInfo, PbaObject upgradedPba, Codeplug codeplug)
        {
            return upgradedPba.UpdateData;
        }

        public override void PCIValidate(BL.Core.Interface.IBLDocument workingDoc, PbaObject currentPBA)
        {
        }

        /// <summary>
        /// Hands the cruncher's own codeplug and radio to PopulateColumnsInner with no template, so
        /// the entity fields are filled from the document.
        /// </summary>
        public override void PopulateColumns(CruncherData cruncherData, BL.Core.Interface.IBLDocument doc)
        {
            Codeplug codeplug = cruncherData.Codeplug;
            Radio device = cruncherData.Radio;
            PopulateColumnsInner(cruncherData, codeplug, device, doc, null);
        }

        /// <summary>
        /// Returns the stored codeplug password from the first GeneralSettings record. It gives an
        /// empty string when the record set or the RC_CPPASSWORD field is missing.
        /// PopulatePassword, both document-based password paths and PopulatePassword2CodeplugColumn
        /// read it through here.
        /// </summary>
        internal string GetPasswordFromBLDoc(IBLDocument doc)
        {

            var rs = doc.CurConfiguration.GetRecSetOfTopLevel("GeneralSettings");

            if (rs == null) return "";

            // Only the first record is read, so when the record set exists it must contain at
            // least one record.
            var pd = rs[0].GetField<IStrField>("RC_CPPASSWORD");

            if (pd == null) return "";

            return pd.Value;
        }

        /// <summary>
        /// Reads the RC_PASSWORDTHRESHOLD integer the same way, giving 0 when the record set or the
        /// field is missing.
        /// </summary>
        internal int GetAttemptFromBLDoc(IBLDocument doc)
        {
            var rs = doc.CurConfiguration.GetRecSetOfTopLevel("GeneralSettings");

            if (rs == null) return 0;

            var pd = rs[0].GetField<IIntegerField>("RC_PASSWORDTHRESHOLD");

            if (pd == null) return 0;

            return pd.Value;
        }

        /// <summary>
        /// Maps the RC_CODEPLUGPASSWORDPOLICY list key to PCRPasswordPolicy. A missing record set,
        /// a missing field and any key other than the three known ones all yield NONE.
        /// </summary>
        internal PCRPasswordPolicy GetPasswordPolicyFromBLDoc(IBLDocument doc)
        {
            PCRPasswordPolicy passwordPolicy = PCRPasswordPolicy.NONE;
            var rs = doc.CurConfiguration.GetRecSetOfTopLevel("GeneralSettings");

            if (rs == null) return passwordPolicy;

            var pd = rs[0].GetField<IListField>("RC_CODEPLUGPASSWORDPOLICY");

            if (pd == null) return passwordPolicy;

            // The list keys are compared with ==, so the match is exact and case-sensitive.
            if (pd.Value == RC_CODEPLUGPASSWORDPOLICY_Lov.NONE.Key)
            {
                passwordPolicy = PCRPasswordPolicy.NONE;
            }
            else if (pd.Value == RC_CODEPLUGPASSWORDPOLICY_Lov.BASIC_PASSWORD_POLICY.Key)
            {
                passwordPolicy = PCRPasswordPolicy.BASIC_PASSWORD_POLICY;
            }
            else if (pd.Value == RC_CODEPLUGPASSWORDPOLICY_Lov.ENHANCED_PASSWORD_POLICY.Key)
            {
                passwordPolicy = PCRPasswordPolicy.ENHANCED_PASSWORD_POLICY;
            }
            else
            {
                passwordPolicy = PCRPasswordPolicy.NONE;
            }

            return passwordPolicy;
        }

        /// <summary>
        /// After a read, copies hardware identity from the device info into the radio entity and
        /// the SMA date into the codeplug. It also records whether the radio can be upgraded with
        /// this PBA.
        /// </summary>
        public override void PopulateDBColumnsAfterRead(CruncherData jpData, PbaObject pba, DeviceInfo devInfo)
        {
            IRadioUpgrade radioUpgrade = new RadioUpgrade();
            jpData.Codeplug.UpgradeAbility = radioUpgrade.HasUpgradeAbility(devInfo, pba);
            // For a MatrixRadio or MatrixCodeplug the device info must be a PCRDeviceInfo. The
            // as-cast gives null otherwise, and the branches below read from it without a check.
            var pcrDeviceInfo = devInfo as PCRDeviceInfo;
            if (jpData.Radio is MatrixRadio matrix)
            {
                matrix.PhysicalSerialNumber = pcrDeviceInfo.PhysicalSerialNumber;
                matrix.WDate = pcrDeviceInfo.WarrantyDate;
                matrix.BpEsn = pcrDeviceInfo.ElectronicSerialNumber;
                matrix.IsCLLCapable = pcrDeviceInfo.IsCLLCapable;
                matrix.Imei = pcrDeviceInfo.IMEI;
                matrix.Imei2 = pcrDeviceInfo.IMEI2;
                // CFSHardwareID is replaced only when the PBA carries CSA read data with a
                // non-blank hardware id, so a previously stored id survives reads that do not
                // supply one.
                if (pba.CSAReadData != null)
                {
                    if (!string.IsNullOrWhiteSpace(pba.CSAReadData.CFSHardwareId))
                    {
                        matrix.CFSHardwareID = pba.CSAReadData.CFSHardwareId;
                    }
                }
            }
            if (jpData.Codeplug is MatrixCodeplug MCodeplug)
            {
                MCodeplug.SMADate = pcrDeviceInfo.SMADate;
            }
        }

        /// <summary>
        /// Import counterpart of PopulateDBColumnsAfterRead. It makes the same identity and SMA
        /// date copies, without the upgrade-ability check or the CFS hardware id.
        /// </summary>
        public override void PopulateDbColumnsFromDeviceInfoForImport(
            DeviceInfo deviceInfo,
            KeyValuePair<Radio, Codeplug> eMRadio)
        {

            // Device info that is not a PCRDeviceInfo leaves both entities untouched instead of
            // failing.
            if (!(deviceInfo is PCRDeviceInfo pcrDeviceInfo))
            {
                return;
            }

            if (eMRadio.Key is MatrixRadio matrix)
            {
                matrix.PhysicalSerialNumber = pcrDeviceInfo.PhysicalSerialNumber;
                matrix.WDate = pcrDeviceInfo.WarrantyDate;
                matrix.BpEsn = pcrDeviceInfo.ElectronicSerialNumber;
                matrix.IsCLLCapable = pcrDeviceInfo.IsCLLCapable;
                matrix.Imei = pcrDeviceInfo.IMEI;
                matrix.Imei2 = pcrDeviceInfo.IMEI2;
            }
            if (eMRadio.Value is MatrixCodeplug MCodeplug)
            {
                MCodeplug.SMADate = pcrDeviceInfo.SMADate;
            }

        }

        /// <summary>
        /// Tests bit 2 of the change indicator: 2 or 6 give true, 1 or 4 give false. A null
        /// indicator makes the lifted &amp; yield null, and null != 0 evaluates to true.
        /// </summary>
        public override bool IsUpgrade(int? changeIndicator) 
        {
            return (changeIndicator & 2) != 0;
        }


        /// <summary>
        /// Fills entity columns from the document. Radio identity comes from the VirtualRadioModel
        /// and Radios records, and codeplug settings from the Radios record. The codeplug values
        /// are then copied into a JPPCRWriteJobUpdateData on the cruncher data. Most fields are
        /// filled only when still empty, so values already set on the entities win over the
        /// document.
        /// </summary>
        public void PopulateColumnsInner(CruncherData cruncherData, Codeplug codeplug,
                                 Radio device, IBLDocument doc, Template template)
        {

            MatrixRadio matrixDevice = null;
            MatrixCodeplug matrixCodeplug = null;
            // Passed unchanged through PopulateRadioBasicInfo to RetrieveFirmwareUuid as its
            // archive type.
            string ArchiveType = string.Empty;
            // The casts use as, so a non-matrix radio leaves both locals null and the whole
            // population block below is skipped.
            if (device != null)
            {
                matrixDevice = device as MatrixRadio;
                matrixCodeplug = codeplug as MatrixCodeplug;
            }

            // Both top-level record sets are indexed before the null check, so the document must
            // contain them even when no radio is supplied.
            IRecord virtualRadioRecord = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IRecord RadiosRecord = doc.Root.GetRecSetOfTopLevel("Radios")[0];

            if (matrixDevice != null)
            {
                PopulateRadioBasicInfo(doc, matrixDevice, ArchiveType, virtualRadioRecord, RadiosRecord);

                // CodeplugVersion is overwritten from RS_SECVERS on every call, unlike the
                // fill-if-empty fields around it.
                matrixCodeplug.CodeplugVersion = RadiosRecord.GetFieldNotNull<IStrField>("RS_SECVERS").Value;

                PopulateBluetooth(matrixDevice, matrixCodeplug, RadiosRecord);
                PopulateIp(matrixCodeplug, RadiosRecord);

                if (string.IsNullOrEmpty(matrixCodeplug.RadioAlias))
                {
                    // The alias from the document is used only when the codeplug has none yet; an
                    // empty string counts as none.
                    matrixCodeplug.RadioAlias = RadiosRecord.GetFieldNotNull<IStrField>("RC_RADIOALIAS").Value;
                }
                // Firmware version and type are overwritten on every call, like the codeplug
                // version.
                matrixCodeplug.FirmwareVersion = RadiosRecord.GetFieldNotNull<IStrField>("CS_FWVER").Value;
                matrixCodeplug.FirmwareType = RadiosRecord.GetFieldNotNull<IListField>("CS_FWTYPE").Value;
                PopulateCai(matrixCodeplug, RadiosRecord);
                PopulateRadioId(matrixCodeplug, RadiosRecord);

                var rgnIdField = virtualRadioRecord.GetFieldNotNull<IListField>("RS_RGNID");
                // RS_RGNID holds a display choice. FindCPValueByStringValue looks up its stored
                // value in the field's choice map, and that value is cast to RegionName.
                matrixDevice.RegionName = (RegionName)ElementValueExtensions.FindCPValueByStringValue(rgnIdField.ValueChoiceMap, rgnIdField.Value);

                // Reuses the existing write job data when it is already a JPPCRWriteJobUpdateData.
                // A null value, or any other type, is replaced by a fresh instance, and whatever
                // the old object held is dropped.
                var JPPCRWriteJobUpdateData = cruncherData.WriteJobUpdateData as JPPCRWriteJobUpdateData ?? new JPPCRWriteJobUpdateData();

                // Password, attempt limit and policy are set on the job object here, independently
                // of the codeplug fields copied below.
                PopulatePassword(cruncherData, doc, JPPCRWriteJobUpdateData);

                // Runs before the copies so that CallerAlias is already filled when it is copied
                // onto the job data.
                PopulateCallerAlias(matrixCodeplug, RadiosRecord);

                // These copies read cruncherData.Codeplug rather than the matrixCodeplug
                // parameter. PopulateColumns passes the same object for both, so they see the
                // values filled above.
                JPPCRWriteJobUpdateData.AccessoryIP = ((MatrixCodeplug)cruncherData.Codeplug).AccessoryIP;
                JPPCRWriteJobUpdateData.CAI = ((MatrixCodeplug)cruncherData.Codeplug).CAI;
                JPPCRWriteJobUpdateData.FiveToneId = ((MatrixCodeplug)cruncherData.Codeplug).FiveToneId;
                JPPCRWriteJobUpdateData.RadioAlias = ((MatrixCodeplug)cruncherData.Codeplug).RadioAlias;
                JPPCRWriteJobUpdateData.RadioId = ((MatrixCodeplug)cruncherData.Codeplug).RadioId;
                JPPCRWriteJobUpdateData.SubscriberIP = ((MatrixCodeplug)cruncherData.Codeplug).SubscriberIP;
                JPPCRWriteJobUpdateData.WAVEUSERID = ((MatrixCodeplug)cruncherData.Codeplug).WAVEUSERID;
                JPPCRWriteJobUpdateData.WAVEACTIVATIONCODE = ((MatrixCodeplug)cruncherData.Codeplug).WAVEACTIVATIONCODE;
                JPPCRWriteJobUpdateData.WAVEUSERPASSWORD = ((MatrixCodeplug)cruncherData.Codeplug).WAVEUSERPASSWORD;
                JPPCRWriteJobUpdateData.CallerAlias = ((MatrixCodeplug)cruncherData.Codeplug).CallerAlias;
                // Assigning back matters when a new instance was created above; otherwise it is
                // the same object.
                cruncherData.WriteJobUpdateData = JPPCRWriteJobUpdateData;
            }
        }

        /// <summary>
        /// Each identity value is taken from the document only when the radio entity has none, so a
        /// serial or model number already stored is kept.
        /// </summary>
        private void PopulateRadioBasicInfo(IBLDocument doc, MatrixRadio matrixDevice, string ArchiveType, IRecord virtualRadioRecord, IRecord RadiosRecord)
        {
            if (string.IsNullOrEmpty(matrixDevice.SerialNumber))
            {
                matrixDevice.SerialNumber = RadiosRecord.GetFieldNotNull<IStrField>("RS_DEVICESERIALNUM").Value;
            }

            if (string.IsNullOrEmpty(matrixDevice.ModelNumber))
            {
                matrixDevice.ModelNumber = virtualRadioRecord.GetFieldNotNull<IStrField>("RS_MODELNUM").Value;
            }

            if (string.IsNullOrEmpty(matrixDevice.TanapaNo))
            {
                matrixDevice.TanapaNo = virtualRadioRecord.GetFieldNotNull<IStrField>("RS_TANAPANUM").Value;
            }

            // HardwareUuid comes from the firmware id field, with RetrieveFirmwareUuid's
            // archive-type fallback.
            if (string.IsNullOrEmpty(matrixDevice.HardwareUuid))
            {
                matrixDevice.HardwareUuid = RetrieveFirmwareUuid(RadiosRecord, ArchiveType);
            }

            // Zero counts as unset. PopulateFeatureSupportedModelType computes the model type from
            // the document, and its result is stored as an int.
            if (matrixDevice.CfsModelType == 0)
                matrixDevice.CfsModelType = (int)doc.PopulateFeatureSupportedModelType();
        }

        /// <summary>
        /// Sets BluetoothEnable from scratch on every call. It is true only when RC_BTFTCK is set
        /// and the radio is PARADISE, NILE or PARADISELIGHT; a set flag on any other family still
        /// gives false.
        /// </summary>
        private static void PopulateBluetooth(MatrixRadio matrixDevice, MatrixCodeplug matrixCodeplug, IRecord RadiosRecord)
        {
            bool isRCBtFeatrue = false;
            if (RadiosRecord.GetFieldNotNull<IBoolField>("RC_BTFTCK").Value)
            {
                if (matrixDevice.ProductFamily == (int)ProductFamily.PARADISE
                 || matrixDevice.ProductFamily == (int)ProductFamily.NILE
                 || matrixDevice.ProductFamily == (int)ProductFamily.PARADISELIGHT)
                {
                    isRCBtFeatrue = true;
                }
            }

            matrixCodeplug.BluetoothEnable = isRCBtFeatrue;
        }

        /// <summary>
        /// Accessory and subscriber IP addresses are copied from the network settings only when the
        /// codeplug has none; an empty string counts as none.
        /// </summary>
        private static void PopulateIp(MatrixCodeplug matrixCodeplug, IRecord RadiosRecord)
        {
            if (string.IsNullOrEmpty(matrixCodeplug.AccessoryIP))
            {
                matrixCodeplug.AccessoryIP = RadiosRecord.GetFieldNotNull<IStrField>("NETSET_ACCEIPADDR").Value;
            }

            if (string.IsNullOrEmpty(matrixCodeplug.SubscriberIP))
            {
                matrixCodeplug.SubscriberIP = RadiosRecord.GetFieldNotNull<IStrField>("NETSET_RDIPADDR").Value;
            }
        }

        /// <summary>
        /// Fills CAI from NETSET_CAINETID only when CAI's text form is empty. If CAI is a nullable
        /// value without a value, ToString returns an empty string, and that is the case in which
        /// the copy happens.
        /// </summary>
        private static void PopulateCai(MatrixCodeplug matrixCodeplug, IRecord RadiosRecord)
        {
            var caiField = RadiosRecord.GetFieldNotNull<IIntegerField>("NETSET_CAINETID");
            if (caiField != null)
            {
                if (string.IsNullOrEmpty(matrixCodeplug.CAI.ToString()))
                {
                    matrixCodeplug.CAI = caiField.Value;
                }
            }
        }

        /// <summary>
        /// Same pattern as PopulateCai for the subscriber id: it is copied into RadioId only when
        /// RadioId's text form is empty.
        /// </summary>
        private static void PopulateRadioId(MatrixCodeplug matrixCodeplug, IRecord RadiosRecord)
        {
            var subscriberIdField = RadiosRecord.GetFieldNotNull<IIntegerField>("RC_SUBSCRIBERID");
            if (subscriberIdField != null)
            {
                if (string.IsNullOrEmpty(matrixCodeplug.RadioId.ToString()))
                {
                    matrixCodeplug.RadioId = subscriberIdField.Value;
                }
                
            }
        }

        /// <summary>
        /// CallerAlias comes from SURC_ALIASNAME only when the codeplug has no alias yet; an empty
        /// string counts as missing.
        /// </summary>
        private static void PopulateCallerAlias(MatrixCodeplug matrixCodeplug, IRecord RadiosRecord)
        {
            var aliasField = RadiosRecord.GetFieldNotNull<IStrField>("SURC_ALIASNAME");
            if (aliasField != null)
            {
                if (string.IsNullOrEmpty(matrixCodeplug.CallerAlias))
                {
                    matrixCodeplug.CallerAlias = aliasField.Value;
                }

            }
        }

        /// <summary>
        /// Chooses where the password settings come from. When the codeplug does not keep a
        /// per-device password, password, attempt limit and policy come from the document's
        /// GeneralSettings. Otherwise they come from the codeplug entity, which must then be a
        /// MatrixCodeplug.
        /// </summary>
        private void PopulatePassword(CruncherData cruncherData, IBLDocument doc, JPPCRWriteJobUpdateData PPCRWriteJobUpdateData)
        {
            if (!cruncherData.Codeplug.PasswordPerDevice)
            {
                PPCRWriteJobUpdateData.CodeplugPassword = GetPasswordFromBLDoc(doc);
                PPCRWriteJobUpdateData.MaxAttempts = GetAttemptFromBLDoc(doc);
                PPCRWriteJobUpdateData.PasswordPolicy = GetPasswordPolicyFromBLDoc(doc);
            }
            else
            {
                PPCRWriteJobUpdateData.CodeplugPassword = cruncherData.Codeplug.CodeplugPassword;
                PPCRWriteJobUpdateData.MaxAttempts = ((MatrixCodeplug)cruncherData.Codeplug).MaxAttempts;
                PPCRWriteJobUpdateData.PasswordPolicy = ((MatrixCodeplug)cruncherData.Codeplug).PasswordPolicy;
            }

            // SRO jobs clear IsPasswordPerDevice on the job data, whichever source supplied the
            // password values above.
            if (cruncherData.IsSROJob)
            {
                PPCRWriteJobUpdateData.IsPasswordPerDevice = false;
            }
            else
            {
                PPCRWriteJobUpdateData.IsPasswordPerDevice = ((MatrixCodeplug)cruncherData.Codeplug).PasswordPerDevice;
            }
        }


        /// <summary>
        /// Matrix field list. Privacy and GPS capability are always included, enhanced privacy and
        /// the feature descriptor bits from codeplug version R02.00, and all CFS option tags from
        /// R05.01.
        /// </summary>
        private List<ValidationField> PopulateValidationField_Matrix(PbaObject pba, ContextForWriteTarget contextForWriteTarget, ProductFamily productFamily, DeviceInfo devInfo)
        {   
            var validationInfos = new List<ValidationInformation>
            {
                CreateValidationInformation("FD_PRVCPB"),
                CreateValidationInformation("FD_GPSCPB")
            };
            // CmpCPVersion(x, pbaVersion) <= 0 means the PBA version is at least x. With a PBA
            // version of R03.10 the digits compare as "0200" against "0310", which is negative, so
            // these two entries are added.
            if (CmpCPVersion("R02.00", pba.CodeplugData.CPVersion) <= 0)
            {
                validationInfos.Add(CreateValidationInformation("FD_ENHPRVCPB"));
                // Not a named field but a raw range of 2 bits at bit offset 51, passed through the
                // isField, length and offset parameters.
                validationInfos.Add(CreateValidationInformation("FEAT_DESCR_CMP_TYPE", false, 2, 51));
            }
            if (CmpCPVersion("R05.01", pba.CodeplugData.CPVersion) <= 0)
            {
                // CFS tags come from the current codeplug in the write context; they are renamed
                // through the derived options map and de-duplicated.
                var cfsValidationField =
                    GetCFSValidationInfos(contextForWriteTarget);

                validationInfos.AddRange(cfsValidationField);
            }
            // Each ValidationInformation resolves to zero or more fields. Entries with a null list
            // are dropped, and the rest are flattened in the order returned.
            return _compileIntegration.PopulateValidationFields(validationInfos, productFamily, pba, devInfo).Where(vfi => vfi.validationFieldList != null).SelectMany(vfi => vfi.validationFieldList).ToList();
        }
        /// <summary>
        /// Overload that first renames name through derivedOptionsMap. A key found in the map is
        /// replaced by its mapped value, while a null map or a missing key keeps the original name.
        /// </summary>
        private ValidationInformation CreateValidationInformation(IDictionary<string, string> derivedOptionsMap, string name, bool isField = true, uint lengthInBits = 0, uint offsetInBits = 0)
        {
            string namePartial = null;
            // TryGetValue sets namePartial to null when the key is missing, and the
            // null-coalescing line below turns that back into the original name.
            derivedOptionsMap?.TryGetValue(name, out namePartial);
            name = namePartial ?? name;
            return CreateValidationInformation(name, isField, lengthInBits, offsetInBits);
        }

        /// <summary>
        /// By default an entry refers to a whole named field. LengthInBits and OffsetInBits stay 0
        /// unless a raw bit range is requested.
        /// </summary>
        private ValidationInformation CreateValidationInformation(string name, bool isField = true, uint lengthInBits = 0, uint offsetInBits = 0)
        {
            return new ValidationInformation()
            {
                Name = name,
                isField = isField,
                LengthInBits = lengthInBits,
                OffsetInBits = offsetInBits
            };
        }
        /// <summary>
        /// Repeater families validate only their CFS option tags; no fixed capability fields are
        /// added.
        /// </summary>
        private List<ValidationField> PopulateValidationField_MatrixRepeater(PbaObject pba, ContextForWriteTarget contextForWriteTarget, DeviceInfo devInfo)
        {

            var validationInfos = new List<ValidationInformation>();

            var cfsValidationField =
                GetCFSValidationInfos(contextForWriteTarget);

            validationInfos.AddRange(cfsValidationField);

            return _compileIntegration.PopulateValidationFields(validationInfos, ProductFamily.MATRIXREPEATER, pba, devInfo).Where(vfi => vfi.validationFieldList != null).SelectMany(vfi => vfi.validationFieldList).ToList();
        }

        /// <summary>
        /// Same as the matrix repeater builder, differing only in the family passed to the compile
        /// integration.
        /// </summary>
        private List<ValidationField> PopulateValidationField_ParadiseRepeater(PbaObject pba, ContextForWriteTarget contextForWriteTarget, DeviceInfo devInfo)
        {

            var validationInfos = new List<ValidationInformation>();

            var cfsValidationField =
                    GetCFSValidationInfos(contextForWriteTarget);

            validationInfos.AddRange(cfsValidationField);

            return _compileIntegration.PopulateValidationFields(validationInfos, ProductFamily.PARADISEREPEATER, pba, devInfo).Where(vfi => vfi.validationFieldList != null).SelectMany(vfi => vfi.validationFieldList).ToList();
        }

        /// <summary>
        /// Builds the subscriber list for three families. Model flags from the helper remove or add
        /// entries, and the GNSS and capability entries depend on both model and codeplug version.
        /// </summary>
        private List<ValidationField> PopulateValidationField_ParadiseOrParadiseLight(PbaObject pba, ContextForWriteTarget contextForWriteTarget, ProductFamily productFamily, DeviceInfo devInfo)
        {
            bool isAndorra = PCR_ContextForWriteTargetHelper.SingleInsance.IsAndorra(contextForWriteTarget);
            bool isAndorraP = PCR_ContextForWriteTargetHelper.SingleInsance.IsAndorraP(contextForWriteTarget);
            bool isMalta = PCR_ContextForWriteTargetHelper.SingleInsance.IsMalta(contextForWriteTarget);
            bool isBali = PCR_ContextForWriteTargetHelper.SingleInsance.IsBali(contextForWriteTarget);
            bool isBelize = PCR_ContextForWriteTargetHelper.SingleInsance.IsBelize(contextForWriteTarget);
            bool isPL = PCR_ContextForWriteTargetHelper.SingleInsance.IsParadiseLight(contextForWriteTarget);
            bool isNile = PCR_ContextForWriteTargetHelper.SingleInsance.IsNile(contextForWriteTarget);
            var validationInfos = new List<ValidationInformation>
            {
                CreateValidationInformation("FD_PRVCPB"),
                CreateValidationInformation("FD_ENHPRVCPB")
            };
            // Models reported as Malta do not get FD_OBCPB; all other models do.
            if (!isMalta )
                validationInfos.Add(CreateValidationInformation("FD_OBCPB"));
            validationInfos.Add(CreateValidationInformation("FD_20KHZBWCPB"));
            // Models reported as Nile do not get GPS_GPSBITCHK.
            if (!isNile)
                validationInfos.Add(CreateValidationInformation("GPS_GPSBITCHK"));
            validationInfos.Add(CreateValidationInformation("RC_BTFTCK"));
            var cfsValidationField =
                    GetCFSValidationInfos(contextForWriteTarget);
            validationInfos.AddRange(cfsValidationField);

            // Text message enable is checked only for Andorra, AndorraP and ParadiseLight models.
            if (isAndorra || isAndorraP || isPL)
            {
                validationInfos.Add(CreateValidationInformation("CTMSG_TXTMSGEN"));
            }
            // Bali or Belize models get the first four GNSS combinations from R07.07 and the next
            // four from R21.10. A PBA at R08.01 compares "0707" < "0801", so it gets 1-4, but
            // "2110" > "0801", so it does not get 5-8.
            if ((isBali||isBelize)  && CmpCPVersion("R07.07", pba.CodeplugData.CPVersion) <= 0)
            {
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION1"));
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION2"));
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION3"));
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION4"));
            }
            if ((isBali||isBelize)  && CmpCPVersion("R21.10", pba.CodeplugData.CPVersion) <= 0)
            {
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION5"));
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION6"));
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION7"));
                validationInfos.Add(CreateValidationInformation("GNSSCFGCMPBLK_GNSSCOMBINATION8"));
            }
            // Accelerometer and Wi-Fi capability entries are added for PARADISE and NILE PBAs at
            // R09.04 or later.
            if ((productFamily == ProductFamily.PARADISE) || (productFamily == ProductFamily.NILE))
            {
                if (CmpCPVersion("R09.04", pba.CodeplugData.CPVersion) <= 0)
                {
                    validationInfos.Add(CreateValidationInformation("FD_ACCELEROMETERCAPABLE"));
                    validationInfos.Add(CreateValidationInformation("FD_WIFICAPABLE"));
                }
            }
            // PARADISELIGHT gets the CPC feature flag from R08.01. The test uses the productFamily
            // argument, not the model flags.
            if (productFamily == ProductFamily.PARADISELIGHT)
            {
                if (CmpCPVersion("R08.01", pba.CodeplugData.CPVersion) <= 0)
                {
                    validationInfos.Add(CreateValidationInformation("FD_CPCFEATURESUPPORTED"));
                }
            }

            return _compileIntegration.PopulateValidationFields(validationInfos, productFamily, pba, devInfo).Where(vfi => vfi.validationFieldList != null).SelectMany(vfi => vfi.validationFieldList).ToList();
        }

        /// <summary>
        /// Parses the CFS options XML of the current codeplug and maps each OptionTag through the
        /// derived options map. It then drops later duplicates by name, so two tags that map to the
        /// same name yield one entry.
        /// </summary>
        private List<ValidationInformation> GetCFSValidationInfos(ContextForWriteTarget contextForWriteTarget)
        {
            var optionsCollection = OptionsCollection.DeserializeFromXML(contextForWriteTarget.CurrentCodeplug.CFS);
            var derivedOptionsMap = PCR_ContextForWriteTargetHelper.SingleInsance.GetDerivedOptionsMap(contextForWriteTarget);
            var cfsValidationField = optionsCollection.OptionsList
                .Select(feature => CreateValidationInformation(derivedOptionsMap, feature.OptionTag))
                .Distinct(new DistinctValidationInfoComparer()).ToList();
            return cfsValidationField;
        }

        /// <summary>
        /// Treats two ValidationInformation entries as equal when their names match exactly
        /// (ordinal and case-sensitive); length, offset and isField are ignored.
        /// </summary>
        private class DistinctValidationInfoComparer : IEqualityComparer<ValidationInformation>
        {
            public bool Equals(ValidationInformation x, ValidationInformation y)
            {
                return x.Name == y.Name;
            }

            public int GetHashCode(ValidationInformation obj)
            {
                // Name must not be null, since its GetHashCode is called directly.
                return obj.Name.GetHashCode();
            }
        }

        /// <summary>
        /// Three validation entries for upgrades, each built from a group of fields merged into
        /// one: year, month and day; hour and minutes; and the source field alone.
        /// </summary>
        private List<ValidationField> PopulateAdditionalUpgradeValidationField(ProductFamily family, PbaObject pba, DeviceInfo devInfo)
        {
            var mergeFieldList = new List<string[]>();
            mergeFieldList.Add(new string[] { "RI_LPGYEAR", "RI_LPGMONTH", "RI_LPGDAY" });
            mergeFieldList.Add(new string[] { "RI_LPGHOUR", "RI_LPGMINUTES" });
            mergeFieldList.Add(new string[] { "RI_LPGSOURCE" });
            return mergeFieldList.Select(x => GetMergedValidationField(family, pba, x, devInfo)).ToList();
        }

        /// <summary>
        /// Resolves all fields of a group and joins them into one ValidationField. For example, two
        /// 8-bit fields at offsets 16 and 0 are ordered by offset, their lengths add to 16, and
        /// their contents are concatenated in offset order.
        /// </summary>
        private ValidationField GetMergedValidationField(ProductFamily family, PbaObject pba, IEnumerable<string> fieldsID, DeviceInfo devInfo)
        {
            var vfis = fieldsID.Select(x => new ValidationInformation() { Name = x, isField = true }).ToList();
            var validationFields = _compileIntegration.PopulateValidationFields(vfis, family, pba, devInfo).Where(vfi => vfi.validationFieldList != null).SelectMany(vfi => vfi.validationFieldList);
            // Take(2) is enough to tell one match from several without counting them all; a single
            // field is returned untouched.
            if (validationFields.Take(2).Count() == 1)
            {
                return validationFields.First();
            }
            // Sorting by OffsetInBits fixes the order of the merged content regardless of the
            // order the compile integration returned. An empty result leaves First below to throw
            // InvalidOperationException.
            validationFields = validationFields.OrderBy(x => x.OffsetInBits).ToList();
            var content = new List<byte>();
            uint length = 0;
            foreach (var field in validationFields)
            {
                // Lengths are summed in bits, while each part contributes its whole Content byte
                // array.
                length += field.LengthInBits;
                content.AddRange(field.Content);
            }
            // The first field by offset is reused and modified in place, so the merged result
            // keeps that field's other properties.
            var result = validationFields.First();
            result.LengthInBits = length;
            result.Content = content.ToArray();
            return result;
        }

        /// <summary>
        /// Phoenix uses a fixed list with no dependence on version or CFS.
        /// </summary>
        private List<ValidationField> PopulateValidationField_Phoenix(PbaObject pba, DeviceInfo devInfo)
        {
            var validationInfos = new List<ValidationInformation>
            {
                CreateValidationInformation("FD_PRVCPB"),
                CreateValidationInformation("FD_GPSCPB"),
                CreateValidationInformation("FD_ENHPRVCPB"),
                CreateValidationInformation("FEAT_DESCR_CMP_TYPE", false, 2, 51)
            };
            return _compileIntegration.PopulateValidationFields(validationInfos, ProductFamily.PHOENIX, pba, devInfo).Where(vfi => vfi.validationFieldList != null).SelectMany(vfi => vfi.validationFieldList).ToList();
        }

        /// <summary>
        /// Returns a negative number when sourceCpVersion is older than targetCpVersion, zero when
        /// equal and positive when newer, by ordinal comparison of their digits only. This follows
        /// numeric order only when both have the same number of digits; for example "R05.01"
        /// against "R07.07" compares "0501" with "0707".
        /// </summary>
        int CmpCPVersion(string sourceCpVersion, string targetCpVersion)
        {
            string source = KeepVersionNumberOnly(sourceCpVersion);
            string target = KeepVersionNumberOnly(targetCpVersion);
            return string.Compare(source, target, StringComparison.Ordinal);
        }

        /// <summary>
        /// Strips every non-digit, so "R21.10" becomes "2110". A null version makes Regex.Replace
        /// throw ArgumentNullException.
        /// </summary>
        private string KeepVersionNumberOnly(string version)
        {
            return _verReg.Replace(version, "");
        }

        /// <summary>
        /// Compiled once and shared by all instances. In .NET, \d matches any Unicode decimal
        /// digit, not only ASCII 0-9.
        /// </summary>
        private static readonly Regex _verReg = new Regex(@"[^\d]", RegexOptions.Compiled);

        /// <summary>
        /// True only for models the helper reports as convertible to digital whose CFS contains
        /// option 0 with a status other than NONE and marked visible; the first such option ends
        /// the scan.
        /// </summary>
        private bool IsNeedCheckDspInfo(string cfs, ContextForWriteTarget contextForWriteTarget)
        {
            if (!PCR_ContextForWriteTargetHelper.SingleInsance.IsModelConvertableToDigital(contextForWriteTarget))
            {
                return false;
            }

            var options = OptionsCollection.DeserializeFromXML(cfs).OptionsList;
            foreach (var feature in options)
            {
                if (feature.OptionID.OptionInt == 0
                    && feature.OptionStatus != OptionStatusEnum.NONE
                    && feature.Visible)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only for Paradise repeaters whose CFS has option 8 or option 41 with a status other
        /// than NONE and marked visible; the first match ends the scan.
        /// </summary>
        private bool IsNeedCheckDtpInfo(string cfs, ContextForWriteTarget contextForWriteTarget)
        {
            if (!PCR_ContextForWriteTargetHelper.SingleInsance.IsParadiseRepeater(contextForWriteTarget))
            {
                return false;
            }

            var options = OptionsCollection.DeserializeFromXML(cfs).OptionsList;
            foreach (var feature in options)
            {
                if (feature.OptionID.OptionInt == 8 || feature.OptionID.OptionInt == 41)
                {
                    if (feature.OptionStatus != OptionStatusEnum.NONE && feature.Visible)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the firmware id from CS_FWID. Only when that is empty and archiveType is exactly
        /// "MATRIX" is the fixed id below returned instead.
        /// </summary>
        private string RetrieveFirmwareUuid(IRecord RadiosRecord, string archiveType)
        {
            var uuid = RadiosRecord.GetFieldNotNull<IStrField>("CS_FWID").Value;
            if (string.IsNullOrEmpty(uuid) && archiveType == "MATRIX")
            {
                uuid = "D105ADD323864E539B513A65076458D3";
            }

            return uuid;
        }

        /// <summary>
        /// Finalizes a packed PBA before a write. It attaches the welcome bitmap file set for
        /// PARADISE and NILE and the data block type list for the family and codeplug version. For
        /// MATRIX it rejects a codeplug larger than the allowed size.
        /// </summary>
        public override void PostHandlePBA(PbaObject pba, ContextForWriteTarget contextForWriteTarget, DeviceInfo devInfo)
        {
            ProductFamily family = BL.Compile.Interface.Parameters.ContextForWriteTargetHelper.GetProductFamily(contextForWriteTarget);

            string codeplugVersion = PCR_ContextForWriteTargetHelper.SingleInsance.GetCodeplugVersion(contextForWriteTarget);
            // The block type list depends on both the family and the codeplug version taken from
            // the write context.
            List<DataBlockType> dataBlockTypeList = _compileIntegration.GetDataBlockTypeList(family, new BLVersion(codeplugVersion));

            SetWelcomeBitmap(pba, contextForWriteTarget, family);
            PbaHandler.AttachDataBlockTypeList(pba, dataBlockTypeList, family);
            
            if (family == ProductFamily.MATRIX)
            {
                // Both sizes are read from the first extracted value of their fields. For example,
                // a total of 4096 with a current size of 5000 throws NotEnoughFlash, while equal
                // values pass.
                uint ttl = _compileIntegration.ExtractFieldValueFromPBA(family, pba, "RC_TTLALLWBCPSZ", devInfo)[0].GetFieldValue<uint>();
                uint currentUsd = _compileIntegration.ExtractFieldValueFromPBA(family, pba, "RC_CRNTUSDCPSZ", devInfo)[0].GetFieldValue<uint>();
                if (currentUsd > ttl)
                {
                    throw new LegacyCommonException(CommonErrorCode.NotEnoughFlash);
                }
            }

        }

        /// <summary>
        /// Adds the provisioning package file set for PARADISE and NILE when the helper provides
        /// one; other families get nothing. The PBA's FileSetList must already exist.
        /// </summary>
        private void SetProvisioningPackage(PbaObject pba, ContextForWriteTarget contextForWriteTarget)
        {
            ProductFamily productFamily = BL.Compile.Interface.Parameters.ContextForWriteTargetHelper.GetProductFamily(contextForWriteTarget);
            switch (productFamily)
            {
                case ProductFamily.PARADISE:
                case ProductFamily.NILE:
                    FileSet set = PCR_ContextForWriteTargetHelper.SingleInsance.GetProvisioningPackagetSet(contextForWriteTarget);
                    if (set != null)
                    {
                        pba.FileSetList.Add(set);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Derives the PBA's interest types from the data block type list for the PBA's own
        /// codeplug version, not the write context's.
        /// </summary>
        public override void AttachInterestTypeList(PbaObject pba, ProductFamily productFamily)
        {
            var CPVersion = new BLVersion(pba.CodeplugData.CPVersion);
            var pbaDataBlockTypeList = _compileIntegration.GetDataBlockTypeList(productFamily, CPVersion);
            pba.InterestTypes = PbaHandler.GenerateInterestTypes(pbaDataBlockTypeList);
        }

        /// <summary>
        /// Adds the welcome bitmap file set for PARADISE and NILE when the context has one; other
        /// families are left alone.
        /// </summary>
        private void SetWelcomeBitmap(PbaObject pba, ContextForWriteTarget contextForWriteTarget, ProductFamily productFamily)
        {
            switch (productFamily)
            {
                case ProductFamily.PARADISE:
                case ProductFamily.NILE:
                    FileSet welcomeBitmapSet = PCR_ContextForWriteTargetHelper.SingleInsance.GetWelcomeBitMapSet(contextForWriteTarget);
                    if (welcomeBitmapSet != null)
                    {
                        pba.FileSetList.Add(welcomeBitmapSet);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Read path for the welcome bitmap. Only PARADISE PBAs are handled, and only when a
        /// WelcomeBitmap file set with at least one item exists and the document's WelcomeBitmap
        /// record set is visible.
        /// </summary>
        public override void GetWelcomeBitmap(PbaObject pba, IBLDocument doc, ProductFamily productFamily)
        {
            if (productFamily != ProductFamily.PARADISE)
            {
                return;
            }

            var welcomeBitmapFileSet = GetwelcomeBitmapFileSet(pba.FileSetList);
            if (welcomeBitmapFileSet != null && welcomeBitmapFileSet.FileItemsList != null && welcomeBitmapFileSet.FileItemsList.Any())
            {
                var welcomeRS = doc.Root.GetRecSetOfTopLevel("WelcomeBitmap");
                if (welcomeRS.Visible)
                {
                    // Appends a new record on each call and decodes the first file item's content
                    // into its WelcomeBitmapContent field; later items are ignored.
                    var field = welcomeRS.AppendRecordWiChildSet().GetField("WelcomeBitmapContent");
                    PCRSpecialFeatures.Instance.ReadWelcomeBitmap(field, welcomeBitmapFileSet.FileItemsList[0].FileContent);
                }
            }
        }
       
       /// <summary>
       /// Returns null for a null or empty list; otherwise returns the first set named exactly
       /// "WelcomeBitmap", or null when there is none.
       /// </summary>
       private FileSet GetwelcomeBitmapFileSet(List<FileSet> FileSetList)
        {
            if (FileSetList == null || (! FileSetList.Any()))
            {
                return null;
            }
 
            return FileSetList.FirstOrDefault(fs => fs.Name == "WelcomeBitmap");
        }

        /// <summary>
        /// Read path: refreshes the codeplug's language pack list and the document's
        /// PCRLanguageList from the PBA.
        /// </summary>
        public override void PopulateLanguagePackageAfterRead(Codeplug codePlug, PbaObject pba, IBLDocument doc)
        {
            GetLanguagePackages(codePlug, pba, doc);
        }

        /// <summary>
        /// Read path for text-to-speech: fills the codeplug's TTS entry and the matching document
        /// field from the PBA.
        /// </summary>
        public override void PopulateTextToSpeech(Codeplug codePlug, PbaObject pba, IBLDocument doc)
        {
            GetTextToSpeechs(codePlug, pba, doc);
        }

        /// <summary>
        /// Upgrades reuse the write-path rule, so language pack data is replaced only when the
        /// context reports a change.
        /// </summary>
        public override void ProcessLanguageBeforeUpgrade(ContextForWriteTarget contextForWriteTarget, PbaObject TargetPba, Codeplug currentCodeplug)
        {
            ProcessLanguageBeforeWrite(contextForWriteTarget, TargetPba, currentCodeplug);
        }
        /// <summary>
        /// Same reuse of the write-path rule for TTS packs.
        /// </summary>
        public override void ProcessTTSLanguageBeforeUpgrade(ContextForWriteTarget contextForWriteTarget, PbaObject TargetPba, Codeplug currentCodeplug)
        {
            ProcessTTSLanguageBeforeWrite(contextForWriteTarget, TargetPba, currentCodeplug);
        }


        /// <summary>
        /// Reloads key data from the configuration's sync records and applies it back to the
        /// configuration before packing. Nothing happens unless the configuration, its extension
        /// and its DB node all exist, or when no key data loads.
        /// </summary>
        public override void ProcessSecurityKeysBeforePack(Configuration configuration)
        {
            if (configuration != null
                && configuration.ConfigurationExt != null
                && configuration.DBNode != null)
            {
                var pcrKeyData = PcrKeyCommonUtil.LoadDataFromSyncRecords(configuration.ConfigurationExt);
                if (pcrKeyData != null)
                {
                    PcrKeyCommonUtil.Update(pcrKeyData, configuration);
                }
            }
        }

        /// <summary>
        /// Sets the PBA's language pack data from the context when the language packs changed, and
        /// sets it to null when they did not. A null PBA is ignored.
        /// </summary>
        public override void ProcessLanguageBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba, Codeplug currentCodeplug)
        {
            if (pba == null)
            {
                return;
            }
            if (!ContextForWriteTargetHelper.LP_NotChanged(contextForWriteTarget))
            {
                List<PCRLanguagePack> LPs = PCR_ContextForWriteTargetHelper.SingleInsance.GetPCRLanguagePacks(contextForWriteTarget);
                pba.LanguagePackData = ConvertLanguagePackDataFromPackages(LPs);
            }
            else
            {
                pba.LanguagePackData = null;
            }
        }

        /// <summary>
        /// Export path that takes the packs stored on a MatrixCodeplug. A null PBA or a non-matrix
        /// codeplug leaves everything unchanged.
        /// </summary>
        public override void ProcessLanguagePacksForExport(PbaObject pba, Codeplug workingCodeplug)
        {
            MatrixCodeplug matrixCodeplug = workingCodeplug as MatrixCodeplug;
            if (pba == null || matrixCodeplug == null)
            {
                return;
            }

            pba.LanguagePackData = ConvertLanguagePackDataFromPackages(matrixCodeplug.PCRLanguagePacks);
        }

        /// <summary>
        /// Converts each stored pack in list order. A null list gives an empty LanguagePackData
        /// object, not null, unlike the unchanged case in ProcessLanguageBeforeWrite.
        /// </summary>
        private LanguagePackData ConvertLanguagePackDataFromPackages(List<PCRLanguagePack> pcrLanguagePacks)
        {
            LanguagePackData lpData = new LanguagePackData();
            if (pcrLanguagePacks != null)
            {
                foreach (PCRLanguagePack pak in pcrLanguagePacks)
                {
                    var package = LPVAUtitity.Convert_PCRLanguagePack_to_PCRLanguagePackInfo(pak);
                    lpData.LanguagePacks.Add(package);
                }
            }
            return lpData;
        }

        /// <summary>
        /// Same change rule as ProcessLanguageBeforeWrite for TTS packs. Changed packs are
        /// converted into TTSLanguagePackInfo entries; unchanged ones set the PBA's TTS data to
        /// null.
        /// </summary>
        public override void ProcessTTSLanguageBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba, Codeplug currentCodeplug)
        {
            if (pba == null)
            {
                return;
            }
            if (!ContextForWriteTargetHelper.TTS_NotChanged(contextForWriteTarget))
            {
                List<PCRTextToSpeech> langPacks = PCR_ContextForWriteTargetHelper.SingleInsance.GetPCRTTSLanguagePacks(contextForWriteTarget);
                LanguagePackData lpData = new LanguagePackData();
                if (langPacks.Any())
                {
                    foreach (PCRTextToSpeech pak in langPacks)
                    {
                        // LanguageID fills both LanguageCode and PackID.
                        TTSLanguagePackInfo tpak = new TTSLanguagePackInfo
                        {
                            Name = pak.PackageName,
                            SpeakerName = pak.SpeakerName,
                            VoiceGender = pak.VoiceGender,
                            LanguageCode = pak.LanguageID,
                            PackID = pak.LanguageID
                        };
                        // The file UUID text is used as both the pack path and the source path;
                        // packs without a UUID leave both unset.
                        if (pak.FileUuid.HasValue)
                        {
                            tpak.PackFilePath = pak.FileUuid.Value.ToString();
                            tpak.sourceFilePath = pak.FileUuid.Value.ToString();
                        }
                        lpData.LanguagePacks.Add(tpak);
                    }
                }
                pba.TTSLanguagePackData = lpData;
            }
            else
            {
                pba.TTSLanguagePackData = null;
            }
        }

        /// <summary>
        /// Decides whether an operation needs the password, checking in order. PCR needs it only
        /// for WRITE. MATRIXR, MATRIXMR or BASIC policy need it for READ and WRITE. ENHANCED needs
        /// it for every operation, and anything else never does. So a PCR radio with ENHANCED
        /// policy still needs it only for WRITE.
        /// </summary>
        private bool IsPasswordRequired(OperationType op, CcpProductFamily productFamily, PCRPasswordPolicy passwordPolicyValue)
        {
            if (productFamily == CcpProductFamily.PCR)
            {
                return op == OperationType.WRITE;
            }
            if (productFamily == CcpProductFamily.MATRIXR
               || productFamily == CcpProductFamily.MATRIXMR
               || passwordPolicyValue == PCRPasswordPolicy.BASIC_PASSWORD_POLICY
           )
            {
                return op == OperationType.READ || op == OperationType.WRITE;
            }
            if (passwordPolicyValue == PCRPasswordPolicy.ENHANCED_PASSWORD_POLICY)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns true or throws, never false. A hidden password for the serial number passes at
        /// once, then any operation that needs no password passes. Next an empty stored password
        /// passes, then an exact ordinal match passes; anything else throws PasswordMismatch.
        /// </summary>
        private bool DoValidatePassword(string password, string passwordInDevice, OperationType op, CcpProductFamily productFamily, PCRPasswordPolicy passwordPolicyValue, string serialNumber)
        {
            // Checked before the policy, so it bypasses every other rule.
            if (CommonSecurity.isHiddenPwd(password, serialNumber))
            {
                return true;
            }
            bool isPwdRequired = IsPasswordRequired(op, productFamily, passwordPolicyValue);
            if (isPwdRequired == false)
            {
                return true;
            }
            // A null input password is treated as empty.
            password = password ?? "";
            // Only an empty string counts as no device password; a null stored password falls
            // through to the comparison and fails it.
            if (passwordInDevice == "")
            {
                return true;
            }
            if (password.Equals(passwordInDevice, StringComparison.Ordinal))
            {
                return true;
            }
            throw new LegacyCommonException(CommonErrorCode.PasswordMismatch);
        }
       

        /// <summary>
        /// Validates against the radio entity. The family is converted from the stored family
        /// number, and the policy and stored password come from the working codeplug, which must be
        /// a MatrixCodeplug.
        /// </summary>
        public override bool ValidatePassword(string password, Radio radio, OperationType op)
        {
           // ProductFamily.Value throws InvalidOperationException when the radio has no family.
           var productFamily = CommonUtility.ProductFamilyConverter.ToCCCProduectFamily((ProductFamily)radio.ProductFamily.Value);
            var passwordPolicyValue = ((MatrixCodeplug)radio.WorkingCodeplug).PasswordPolicy;
            var passwordInDevice = radio.WorkingCodeplug.CodeplugPassword;
            var serialNumber = radio.SerialNumber;
            return DoValidatePassword(password, passwordInDevice, op, productFamily, passwordPolicyValue, serialNumber);
        }

       /// <summary>
       /// Validates against the document instead. The stored password and policy come from
       /// GeneralSettings, and the family and serial number from the device info.
       /// </summary>
       public override bool ValidatePassword(DeviceInfo deviceInfo, OperationType op, string password, IBLDocument doc)
        {
            string passwordInDevice = GetPasswordFromBLDoc(doc);
            var passwordPolicy = GetPasswordPolicyFromBLDoc(doc);
            var productFamily = deviceInfo.Family;
            var serialNumber = deviceInfo.SerialNumber;

            return DoValidatePassword(password, passwordInDevice, op, productFamily, passwordPolicy, serialNumber);
        }

        /// <summary>
        /// Writes password, policy and attempt limit from the codeplug into the first
        /// GeneralSettings record. Nothing is written when the set is missing or empty.
        /// </summary>
        public override void ApplyPasswordToBLDoc(IBLDocument doc, Codeplug codeplug, ProductFamily productFamily)
        {
            var set = doc.CurConfiguration.GetRecSetOfTopLevel("GeneralSettings");

            if (set != null && set.TotalNum > 0)
            {
                IStrField RC_CPPASSWORD = set[0].GetField<IStrField>("RC_CPPASSWORD");
                if (RC_CPPASSWORD != null)
                {
                    // With policy NONE the stored password is cleared even if the codeplug still
                    // holds one.
                    if (((MatrixCodeplug)codeplug).PasswordPolicy == PCRPasswordPolicy.NONE)
                    {
                        RC_CPPASSWORD.Value = string.Empty;
                    }
                    else
                    {
                        RC_CPPASSWORD.Value = codeplug.CodeplugPassword;
                    }
                }

                // The policy is written after the password; the repeater families and NILE skip it
                // entirely.
                ApplyPasswordPolicy(codeplug, productFamily, set);

                IIntegerField RC_PASSWORDTHRESHOLD = set[0].GetFieldNotNull<IIntegerField>("RC_PASSWORDTHRESHOLD");

                // A null MaxAttempts leaves the document's existing threshold in place.
                if (((MatrixCodeplug)codeplug).MaxAttempts != null)
                {
                    RC_PASSWORDTHRESHOLD.Value = ((MatrixCodeplug)codeplug).MaxAttempts.Value;
                }
            }
        }

        /// <summary>
        /// Writes the list key for the codeplug's policy unless the family is MATRIXREPEATER,
        /// PARADISEREPEATER or NILE. A missing field, or any other policy value, leaves the field
        /// unchanged.
        /// </summary>
        private static void ApplyPasswordPolicy(Codeplug codeplug, ProductFamily productFamily, IRecSet set)
        {
            switch (productFamily)
            {
                case ProductFamily.MATRIXREPEATER:
                case ProductFamily.PARADISEREPEATER:
                case ProductFamily.NILE:
                    break;
                default:
                    IListField RC_CODEPLUGPASSWORD = set[0].GetField<IListField>("RC_CODEPLUGPASSWORDPOLICY");
                    if (RC_CODEPLUGPASSWORD != null)
                    {
                        if (((MatrixCodeplug)codeplug).PasswordPolicy == PCRPasswordPolicy.NONE)
                        {
                            RC_CODEPLUGPASSWORD.Value = RC_CODEPLUGPASSWORDPOLICY_Lov.NONE.Key;
                        }
                        else if (((MatrixCodeplug)codeplug).PasswordPolicy == PCRPasswordPolicy.BASIC_PASSWORD_POLICY)
                        {
                            RC_CODEPLUGPASSWORD.Value = RC_CODEPLUGPASSWORDPOLICY_Lov.BASIC_PASSWORD_POLICY.Key;
                        }
                        else if (((MatrixCodeplug)codeplug).PasswordPolicy == PCRPasswordPolicy.ENHANCED_PASSWORD_POLICY)
                        {
                            RC_CODEPLUGPASSWORD.Value = RC_CODEPLUGPASSWORDPOLICY_Lov.ENHANCED_PASSWORD_POLICY.Key;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles PARADISE, NILE and PARADISELIGHT documents. When the codeplug has any
        /// text-to-speech entry, voice announcement fields are reset to none and every voice
        /// announcement list item is deleted, so no list items remain alongside TTS.
        /// PCRTextToSpeechs must not be null.
        /// </summary>
        public override void HandleVATTSDependency(IBLDocument doc, Codeplug codeplug)
        {
            if (doc.ProductLine != ProductFamily.PARADISE
                    && doc.ProductLine != ProductFamily.NILE
                    && doc.ProductLine != ProductFamily.PARADISELIGHT)
            {
                return;
            }

            bool hasTextToSpeech = ((MatrixCodeplug)codeplug).PCRTextToSpeechs.Any();
            if (hasTextToSpeech)
            {
                // The visitor walks the whole document tree and is disposed when done.
                using (VAFieldResetToNoneVisitor visitor = new VAFieldResetToNoneVisitor())
                {
                    doc.Root.Accept(visitor);
                }

                // The VoiceAnnouncement set must have a first record that holds
                // VoiceAnnouncementListItems.
                var VASet = doc.CurConfiguration.GetRecSetOfTopLevel("VoiceAnnouncement")[0].GetRecSetFromSelf("VoiceAnnouncementListItems");
                VASet.DelAllRecords();
            }
        }

        /// <summary>
        /// Adds a masked CFS comparison as a special validation field. One variant is for
        /// PARADISELIGHT or analog NILE models and another for PARADISEREPEATER; other families get
        /// none. The expected content is a single zero byte.
        /// </summary>
        public override void AddFwTypeValidation(ProductFamily productFamily, string modelNumber, List<ValidationField> validationFields, PbaObject TargetPba)
        {
            byte[] ret = new byte[1];
            if (productFamily == ProductFamily.PARADISELIGHT || DeviceRelatedUtil.IsAnalogNile(modelNumber))
            {
                // The fourth argument evaluates to 66 here and to 116 in the repeater branch; the
                // other numbers are the same in both branches.
                ValidationField cfsValidationField = new ValidationField(135, 4400, 0, 2 * 32 + 2, 2, ret, false, 0, "None");
                // The field is serialized to text and tagged with the NIF variant of the masked
                // CFS method; the repeater branch uses the MMR variant.
                ValidationSpecialField vsf = new ValidationSpecialField(ValidationSpecialField.SerializeValidationInfoToString(cfsValidationField), SpecialValidationMethod.FIELD_CMPWITHMASK_CFS_NIF);
                TargetPba.ValidationSpecialFields.Add(vsf);
            }
            else if (productFamily == ProductFamily.PARADISEREPEATER)
            {
                ValidationField cfsValidationField = new ValidationField(135, 4400, 0, 16 * 7 + 4, 2, ret, false, 0, "None");
                ValidationSpecialField vsf = new ValidationSpecialField(ValidationSpecialField.SerializeValidationInfoToString(cfsValidationField), SpecialValidationMethod.FIELD_CMPWITHMASK_CFS_MMR);
                TargetPba.ValidationSpecialFields.Add(vsf);
            }
        }

        /// <summary>
        /// Only MATRIXR devices get the 32 MB flash check, whose value is Is32MPlatform as text,
        /// "True" or "False".
        /// </summary>
        public override void AddFlashSizeValidation(List<ValidationField> validationFields, PbaObject TargetPba, DeviceInfo devInfo)
        {
            if (devInfo.Family == CcpProductFamily.MATRIXR)
            {
                ValidationSpecialField vsf = new ValidationSpecialField(((PCRDeviceInfo)devInfo).Is32MPlatform.ToString(), SpecialValidationMethod.FIELD_FLASHSIZE_32MB);
                TargetPba.ValidationSpecialFields.Add(vsf);
            }
        }

        /// <summary>
        /// Adds a PASSWORD special field carrying the given password, set to report
        /// PasswordMismatch with both its numeric code and its name.
        /// </summary>
        public override void AddPasswordValidation(List<ValidationField> validationFields, PbaObject TargetPba, string Password)
        {
            ValidationSpecialField vsf = new ValidationSpecialField(Password, SpecialValidationMethod.PASSWORD)
            {
                ErrorCodeToThrow = (uint)CommonErrorCode.PasswordMismatch,
                ErrorIdToThrow = CommonErrorCode.PasswordMismatch.ToString()
            };

            TargetPba.ValidationSpecialFields.Add(vsf);
        }

        /// <summary>
        /// On import, password settings come from the document and are never per device. For
        /// MATRIXR and MATRIXMR families any non-empty password sets the policy to BASIC, whatever
        /// the document's policy field said.
        /// </summary>
        public override void PopulatePassword2CodeplugColumn(IBLDocument doc, OperationType op, KeyValuePair<Radio, Codeplug> EMRadio, DeviceInfo devInfo)
        {

            var codeplug = EMRadio.Value;
            ((MatrixCodeplug)(codeplug)).PasswordPolicy = GetPasswordPolicyFromBLDoc(doc);
            ((MatrixCodeplug)(codeplug)).PasswordPerDevice = false;
            ((MatrixCodeplug)(codeplug)).CodeplugPassword = GetPasswordFromBLDoc(doc);
            ((MatrixCodeplug)(codeplug)).MaxAttempts = GetAttemptFromBLDoc(doc);
            var cccProductFamily = GetCccProductFamily(doc, devInfo);
            if (cccProductFamily == CcpProductFamily.MATRIXR || cccProductFamily == CcpProductFamily.MATRIXMR)
            {
                if (!string.IsNullOrEmpty(((MatrixCodeplug)(codeplug)).CodeplugPassword))
                {
                    ((MatrixCodeplug)(codeplug)).PasswordPolicy = PCRPasswordPolicy.BASIC_PASSWORD_POLICY;
                }
            }
        }

        /// <summary>
        /// Virtual hook; this version returns the device info's family and ignores the document.
        /// </summary>
        public virtual CcpProductFamily GetCccProductFamily(IBLDocument doc, DeviceInfo devInfo)
        {
            return devInfo.Family;
        }

        /// <summary>
        /// Rebuilds the per-write file sets on the PBA in a fixed order. The voice announcement,
        /// sensor and WoC steps create FileSetList when it is missing and their data changed. The
        /// license and provisioning steps add to it directly.
        /// </summary>
        public override void ProcessFileItemBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            ProcessVoiceAnnouncementsForWrite(contextForWriteTarget, pba);
            ProcessBluetoothSensorForWrite(contextForWriteTarget, pba);
            ProccessCllLicenseForWrite(contextForWriteTarget, pba);
            ProcessWoCConfigFileForWrite(contextForWriteTarget, pba);
            SetProvisioningPackage(pba, contextForWriteTarget);

        }

       
        /// <summary>
        /// When the sensor file list changed, replaces any existing SensorSettings set with one
        /// item per file, placed under TEDSPATH and tagged with the file's UUID text. An unchanged
        /// or null list leaves the PBA as it is.
        /// </summary>
        private void ProcessBluetoothSensorForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            var BSItems = PCR_ContextForWriteTargetHelper.SingleInsance.GetPCRBluetoothSensorFiles(contextForWriteTarget);

            bool bNotChanged = ContextForWriteTargetHelper.BS_NotChanged(contextForWriteTarget);

            if (BSItems != null && !bNotChanged)
            {
                if (pba.FileSetList == null)
                {
                    pba.FileSetList = new List<FileSet>();
                }
                else
                {
                    // Removing the old set first leaves exactly one SensorSettings set after the
                    // add below.
                    pba.FileSetList.RemoveAll(a => a.Name.Equals("SensorSettings"));
                }

                var fileSet = new FileSet("SensorSettings");
                IEnumerable<FileItem> fileItemEnu = BSItems.Select(pak =>
                    new FileItem(35, TEDSPATH + pak.PackageName, 0, null, pak.FileUuid.ToString(), null));

                // AddRange enumerates the projection once, so the FileItems are created at this
                // point.
                fileSet.FileItemsList.AddRange(fileItemEnu);
                pba.FileSetList.Add(fileSet);
            }
        }

        /// <summary>
        /// Export variant that builds SensorSettings from the codeplug's stored files without
        /// UUIDs. It adds the set only when there is at least one file. Existing sets are not
        /// removed, and FileSetList must exist.
        /// </summary>
        public override void ProcessBluetoothSensorFilesForExport(PbaObject pba, Codeplug workingCodeplug)
        {
            var matrixCodeplug = workingCodeplug as MatrixCodeplug;
            if (pba == null || matrixCodeplug == null)
            {
                return;
            }
            var fileSet = new FileSet("SensorSettings");
            IEnumerable<FileItem> fileItemEnu =
                matrixCodeplug.PCRBluetoothSensorFiles.Select(pak =>
                    new FileItem(35, TEDSPATH + pak.PackageName, 0, null, null, null));

            fileSet.FileItemsList.AddRange(fileItemEnu);

            if (fileSet.FileItemsList.Any())
            {
                pba.FileSetList.Add(fileSet);
            }
        }

        /// <summary>
        /// Same replace-on-change logic as the sensor files, for the VoiceAnnouncement set under
        /// VAPATH.
        /// </summary>
        private void ProcessVoiceAnnouncementsForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            var VrItems = PCR_ContextForWriteTargetHelper.SingleInsance.GetPCRVoiceAnnouncements(contextForWriteTarget);

            bool bNotChanged = ContextForWriteTargetHelper.VA_NotChanged(contextForWriteTarget);

            if (VrItems != null && !bNotChanged)
            {
                if (pba.FileSetList == null)
                {
                    pba.FileSetList = new List<FileSet>();
                }
                else
                {
                    pba.FileSetList.RemoveAll(a => a.Name.Equals("VoiceAnnouncement"));
                }

                var fileSet = new FileSet("VoiceAnnouncement");
                IEnumerable<FileItem> fileItemEnu =
                    VrItems.Select(pak => 
                        new FileItem(35, VAPATH + pak.PackageName, 0, null, pak.FileUuid.ToString(), null));

                fileSet.FileItemsList.AddRange(fileItemEnu);
                pba.FileSetList.Add(fileSet);
            }
        }


        /// <summary>
        /// Adds the license file set only when bit 0x20 of the target codeplug's change indicator
        /// is set. PCR gets an item named "License" with no path, and PARADISE an item at LICPATH.
        /// Other families add nothing and leave RadioUuid untouched.
        /// </summary>
        private void ProccessCllLicenseForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            if ((contextForWriteTarget.TargetCodeplug.ChangeIndicator & 0x20) == 0)
            {
                return;
            }

            FileItem fileItem = null;

            ProductFamily productFamily = BL.Compile.Interface.Parameters.ContextForWriteTargetHelper.GetProductFamily(contextForWriteTarget);
            switch (productFamily)
            {
                case ProductFamily.PCR:
                    fileItem = new FileItem(0, null, 0, null, null, "License");
                    break;

                case ProductFamily.PARADISE:
                    fileItem = new FileItem(35, LICPATH, 0, null, null, null);
                    break;
            }

            if (fileItem != null)
            {
                // The radio UUID from the current codeplug is set on the PBA together with the
                // license file set.
                pba.RadioUuid = contextForWriteTarget.CurrentCodeplug.RadioUuid.ToString();
                FileSet fileSet = new FileSet("PCRLicenceFileSet");
                fileSet.FileItemsList.Add(fileItem);
                pba.FileSetList.Add(fileSet);
            }
        }

        /// <summary>
        /// Replace-on-change logic for the WoCConfigFile set, with item paths built by Path.Combine
        /// under WOCCONFIGFILEPATH.
        /// </summary>
        public override void ProcessWoCConfigFileForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
            var wcItems = PCR_ContextForWriteTargetHelper.SingleInsance.GetWoCConfigFileSet(contextForWriteTarget);

            bool bNotChanged = ContextForWriteTargetHelper.WOC_NotChanged(contextForWriteTarget);

            if (wcItems != null && !bNotChanged)
            {
                if (pba.FileSetList == null)
                {
                    pba.FileSetList = new List<FileSet>();
                }
                else
                {
                    pba.FileSetList.RemoveAll(a => a.Name.Equals("WoCConfigFile"));
                }

                var fileSet = new FileSet("WoCConfigFile");
                IEnumerable<FileItem> fileItemEnu = wcItems.Select(pak =>
                        new FileItem(35, Path.Combine(WOCCONFIGFILEPATH, pak.PackageName), 0, null, pak.FileUuid.ToString(), null));

                fileSet.FileItemsList.AddRange(fileItemEnu);
                pba.FileSetList.Add(fileSet);
            }
        }

        /// <summary>
        /// Both the pack id and the name must match, ignoring case; an "en-us" pack with any other
        /// name is kept.
        /// </summary>
        private bool IsDefaultEnUsLanguagePack(PcrLanguagePackInfo packInfo)
        {
            return
                string.Equals(packInfo.PackID, "en-us", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(packInfo.Name, "English", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Read path: empties or creates the codeplug's language pack list, then mirrors the PBA's
        /// packs into the document and the codeplug, skipping the default English pack. Every pack
        /// must be a PcrLanguagePackInfo, since the as-casts below feed the helpers directly.
        /// </summary>
        private void GetLanguagePackages(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if (((MatrixCodeplug)codeplug).PCRLanguagePacks != null)
            {
                ((MatrixCodeplug)codeplug).PCRLanguagePacks.Clear();
            }
            else
            {
                ((MatrixCodeplug)codeplug).PCRLanguagePacks = new List<PCRLanguagePack>();
            }

            //there's no language top structor for non-display capable devices,so return.
            var languageTopSet = GetOrAddLanguageTopSetIfNeed(doc);
            if (languageTopSet == null)
            {
                return;
            }

            if (pba.LanguagePackData != null && pba.LanguagePackData.LanguagePacks != null)
            {
                // Removes the default pack from the PBA's own list, so it is also gone for any
                // later use of this PBA object.
                pba.LanguagePackData.LanguagePacks.RemoveAll(
                    x => x is PcrLanguagePackInfo && IsDefaultEnUsLanguagePack((PcrLanguagePackInfo)x));
                var recordSet = languageTopSet.GetRecSetFromSelf("PCRLanguageList");

                // Each pack gets a new document record and a codeplug entry, in PBA order; records
                // are appended without checking for existing ones.
                foreach (var lp in pba.LanguagePackData.LanguagePacks)
                {
                    AddLanguageListRecordInConfiguration(recordSet, lp as PcrLanguagePackInfo);
                    AddLanguagePacksInCodeplug(codeplug as MatrixCodeplug, lp as PcrLanguagePackInfo);
                }
            }
        }

        
        /// <summary>
        /// Returns the first PCRLanguage record, creating one if the set is empty, but only for
        /// display radios or for non-display radios that carry language packs; otherwise it returns
        /// null.
        /// </summary>
        protected IRecord GetOrAddLanguageTopSetIfNeed(IBLDocument doc)
        {
            IRecord languageRecord = null;
            var virtualRadioRecord = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            if (virtualRadioRecord.IsDisplay() || virtualRadioRecord.NonDisplayWithLanguagePack())
            {
                var languageRecordSet = doc.Root.GetRecSetOfTopLevel("PCRLanguage");
                languageRecord = languageRecordSet.FirstOrDefault() ?? languageRecordSet.AppendRecordWiChildSet();
            }

            return languageRecord;
        }

        private void AddLanguageListRecordInConfiguration(IRecSet languageList, PcrLanguagePackInfo pack)
        {
            // AppendRecordWiChildSetForSpecial creates the list entry, whose four fields are then
            // set from the pack.
            var record = languageList.AppendRecordWiChildSetForSpecial();
            var languageIDField = record.GetField("LanguageID");
            // The pack id is normalized with ToUnifyConfigID before being stored as LanguageID,
            // while the codeplug entry keeps the raw id.
            string packID = PCRLanguageUtility.ToUnifyConfigID(pack.PackID);
            languageIDField.SetFieldValue(packID);
            record.GetField("LanguageName").SetFieldValue(pack.Name);
            record.GetField("LanguageVersion").SetFieldValue(pack.GetVersionString());
            record.GetField("LanguageSize").SetFieldValue(pack.Size);
        }

        /// <summary>
        /// Codeplug entries inherit the codeplug's LanguagePackFamily; size is stored only in the
        /// document record, not here.
        /// </summary>
        private void AddLanguagePacksInCodeplug(MatrixCodeplug codeplug, PcrLanguagePackInfo pack)
        {
            var packageAdded = new PCRLanguagePack
            {
                PackageID = pack.PackID,
                PackageName = pack.Name,
                PackageVersion = pack.GetVersionString(),
                LanguagePackFamily = codeplug.LanguagePackFamily
            };

            codeplug.PCRLanguagePacks.Add(packageAdded);
        }

        /// <summary>
        /// Read path for TTS: empties or creates the codeplug list. When the PBA has TTS packs, it
        /// stores one entry for the first pack and writes that entry's tag into the document's
        /// VAC_TTSLANGPACK field.
        /// </summary>
        private void GetTextToSpeechs(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if (((MatrixCodeplug)codeplug).PCRTextToSpeechs != null)
            {
                ((MatrixCodeplug)codeplug).PCRTextToSpeechs.Clear();
            }
            else
            {
                ((MatrixCodeplug)codeplug).PCRTextToSpeechs = new List<PCRTextToSpeech>();
            }
            if (pba.TTSLanguagePackData != null && pba.TTSLanguagePackData.LanguagePacks != null && pba.TTSLanguagePackData.LanguagePacks.Any())
            {
                var ttspak = pba.TTSLanguagePackData.LanguagePacks[0]; // Assume 1 TTS for now
                PCRTextToSpeech tts = new PCRTextToSpeech();
                // The cast requires the first pack to be a TTSLanguagePackInfo.
                TTSLanguagePackInfo packInfo = (TTSLanguagePackInfo)ttspak;
                // The package name is the tag generated from pack id, speaker and gender, and the
                // same tag goes into the document.
                string packageName = PCRTTSProcessor.GenerateTag(packInfo.PackID, packInfo.SpeakerName, packInfo.VoiceGender);
                tts.PackageName = packageName;
                tts.LanguageID = packInfo.PackID;
                tts.SpeakerName = packInfo.SpeakerName;
                tts.VoiceGender = packInfo.VoiceGender;
                ((MatrixCodeplug)codeplug).PCRTextToSpeechs.Add(tts);

                // Find VAString in the document.
                var VAset = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncement");

                // The field is written only when the VoiceAnnouncement set has a record. A missing
                // field trips the assert in debug builds and is skipped otherwise.
                if (VAset != null && VAset.TotalNum > 0)
                {
                    // Set TTS Name to the doc
                    var field = VAset[0].GetField("VAC_TTSLANGPACK");
                    Debug.Assert(field != null);
                    if (field != null)
                    {
                        field.SetFieldValue(tts.PackageName);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the voice announcement list, then drops each RMFile reference, so the codeplug
        /// keeps name-only packages.
        /// </summary>
        public override void GetVoiceAnnouncements(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            PopulateVoiceAnnouncements(codeplug, pba, doc);
            ((MatrixCodeplug)codeplug).PCRVoiceAnnouncements.ForEach(x => x.RMFile = null);
        }

        /// <summary>
        /// After a read, fills the voice announcement list and loads each staged file into
        /// VAPackagesContent, keyed by its package. A null document does nothing.
        /// </summary>
        public override void PopulateVoiceAnnouncementAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
            if (doc == null)
            {
                return;
            }
            PopulateVoiceAnnouncements(cruncherData.Codeplug, pba, doc);

            // A new dictionary is created on every call, so content from an earlier read is not
            // kept.
            cruncherData.VAPackagesContent = new Dictionary<Package, byte[]>();
            foreach (PCRVoiceAnnouncement va in ((MatrixCodeplug)cruncherData.Codeplug).PCRVoiceAnnouncements)
            {
                if (va.RMFile != null && !string.IsNullOrEmpty(va.RMFile.Url))
                {
                    // The finally deletes the staged file whether or not the read succeeded. A
                    // read failure still propagates, while a failed delete is ignored.
                    try
                    {
                        byte[] content = File.ReadAllBytes(va.RMFile.Url);
                        cruncherData.VAPackagesContent.Add(va, content);
                    }
                    finally
                    {
                        try
                        {
                            File.Delete(va.RMFile.Url);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Handles only PARADISE and PARADISELIGHT documents. Adds document records for PBA files
        /// missing from the list, rereads the names and rebuilds the codeplug list. For example,
        /// document {a} and PBA {a with content, b empty} give the list {a, b}: a is staged from
        /// its content, and b is built by name only.
        /// </summary>
        private void PopulateVoiceAnnouncements(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if (doc.ProductLine != ProductFamily.PARADISE && doc.ProductLine != ProductFamily.PARADISELIGHT) // VPP feature not supported for others for now.
            {
                return;
            }

            var vaListRecset = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncement")[0].GetRecSetFromSelf("VoiceAnnouncementListItems");

            var vasAlreadyInDoc = GetVoiceAnnnouncementFilesNamesFromDoc(vaListRecset);
            var vaFileSet = GetVAFilesFromPBA(pba);
            // Syncing must happen before the second name read so that new PBA files appear in
            // updatedVas.
            SyncVaFileSetToRecSet(vaListRecset, vaFileSet, vasAlreadyInDoc);
            var updatedVas = GetVoiceAnnnouncementFilesNamesFromDoc(vaListRecset);
            MatrixCodeplug mCodeplug = codeplug as MatrixCodeplug;
            // Cleared rather than merged, so after this call the list holds exactly one package
            // per name in the document.
            mCodeplug.PCRVoiceAnnouncements.Clear();
            foreach (var fname in updatedVas)
            {
                // FileContent?.Length > 0 is false for null content, so both null and empty
                // content give a name-only package.
                PCRVoiceAnnouncement package =  (vaFileSet.ContainsKey(fname) && vaFileSet[fname].FileContent?.Length > 0) ? CreatePackageFromFile(vaFileSet[fname]) : CreatePackageFromName(fname);
                mCodeplug.PCRVoiceAnnouncements.Add(package);
            }
        }

        /// <summary>
        /// Adds one list record per PBA file name the document does not already have, storing only
        /// the name.
        /// </summary>
        private void SyncVaFileSetToRecSet(IRecSet vaListRecset, Dictionary<string, FileItem> vaSet, HashSet<string> vasAlreadyInDoc)
        {
            foreach (var va in vaSet.Where(x=> !vasAlreadyInDoc.Contains(x.Key)))
            {
                var child = vaListRecset.AppendRecordWiChildSet();
                child.GetFieldNotNull<IStrField>("VAVFNLDLL_VAVFN").Value = va.Key;
            }
        }

        /// <summary>
        /// Maps each file name, with its path stripped, to its item in the VoiceAnnouncement set.
        /// Two items with the same file name make Dictionary.Add throw ArgumentException, and a
        /// missing set gives an empty map.
        /// </summary>
        private Dictionary<string, FileItem> GetVAFilesFromPBA(PbaObject pba)
        {
            var res = new Dictionary<string, FileItem>();
            var vaFileSet = pba.FileSetList.Find(fs => fs.Name == "VoiceAnnouncement");
            if (vaFileSet != null)
            {
                vaFileSet.FileItemsList.ForEach(x => res.Add(Path.GetFileName(x.FilePath), x));
            }
            return res;
        }

        /// <summary>
        /// Collects the file names in the list; duplicates collapse because a HashSet is used.
        /// </summary>
        private HashSet<string> GetVoiceAnnnouncementFilesNamesFromDoc(IRecSet vaListRecset)
        {
            var vasAlreadyInDoc = new HashSet<string>();
            foreach (var vaRecordInDoc in vaListRecset)
            {
                var fileNameField = vaRecordInDoc.GetFieldNotNull<IStrField>("VAVFNLDLL_VAVFN");
                vasAlreadyInDoc.Add(fileNameField.Value);
            }

            return vasAlreadyInDoc;
        }

        /// <summary>
        /// Writes the content to a temporary file and keeps only its path and size in RMFile.
        /// PopulateVoiceAnnouncementAfterRead later reads and deletes that file.
        /// </summary>
        private PCRVoiceAnnouncement CreatePackageFromFile(FileItem vafile)
        {
            RMFile file = new RMFile()
            {
                Length = vafile.FileSize,
                Url = FileIO.GerenateTemperaryFile(vafile.FileContent)  // It's better to not read stream here to avoid heavy memory cost
            };

            // One UTC timestamp is used for both dates.
            var now = DateTime.UtcNow;
            return new PCRVoiceAnnouncement
            {
                RMFile = file,
                PackageName = Path.GetFileName(vafile.FilePath),
                ModifiedDate = now,
                CreatedDate = now
            };
        }

        /// <summary>
        /// Name-only package with no file, used when the PBA has no content for this name.
        /// </summary>
        private PCRVoiceAnnouncement CreatePackageFromName(string name)
        {
            var now = DateTime.UtcNow;
            return new PCRVoiceAnnouncement
            {
                PackageName = name,
                RMFile = null,
                ModifiedDate = now,
                CreatedDate = now
            };
        }

        /// <summary>
        /// Sensor counterpart of GetVoiceAnnouncements.
        /// </summary>
        public override void GetSensorFiles(Codeplug codeplug,PbaObject pba, IBLDocument doc)
        {
            PopulateSensorFiles(codeplug, pba, doc);
            ((MatrixCodeplug)codeplug).PCRBluetoothSensorFiles.ForEach(x => x.RMFile = null);
        }

        /// <summary>
        /// Sensor counterpart of PopulateVoiceAnnouncementAfterRead. It fills SensorPackagesContent
        /// with the same read-then-delete handling of staged files.
        /// </summary>
        public override void PopulateSensorFilesAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
            if (doc == null)
            {
                return;
            }
            PopulateSensorFiles(cruncherData.Codeplug, pba, doc);

            cruncherData.SensorPackagesContent = new Dictionary<Package, byte[]>();
            foreach (PCRBluetoothSensorFile bs in ((MatrixCodeplug)cruncherData.Codeplug).PCRBluetoothSensorFiles)
            {
                if (bs.RMFile != null && !string.IsNullOrEmpty(bs.RMFile.Url))
                {
                    try
                    {
                        byte[] content = File.ReadAllBytes(bs.RMFile.Url);
                        cruncherData.SensorPackagesContent.Add(bs, content);
                    }
                    finally
                    {
                        try
                        {
                            File.Delete(bs.RMFile.Url);
                        }
                        catch { }
                    }
                }
            }

        }

        /// <summary>
        /// Handles only PARADISE documents; a missing SensorSettings set or a missing first record
        /// returns early. Otherwise it takes the same sync-and-rebuild steps as
        /// PopulateVoiceAnnouncements, using the FileName field.
        /// </summary>
        private void PopulateSensorFiles(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if (doc.ProductLine != ProductFamily.PARADISE) // VPP feature not supported for others for now.
            {
                return;
            }

            var sensorSet = doc.Root.GetRecSetOfTopLevel("SensorSettings");

            if (sensorSet == null)
                return;
            if (sensorSet[0] == null)
                return;

            var sensorFileListRecset = sensorSet[0].GetRecSetFromSelf("BluetoothSensorFileListItems");

            var sensorFileAlreadyInDoc = GetSensorFilesNamesFromDoc(sensorFileListRecset);
            var sensorFileSet = GetSensorFilesFromPBA(pba);
            SyncSensorFileSetToRecSet(sensorFileListRecset, sensorFileSet, sensorFileAlreadyInDoc);
            var updatedSensors = GetSensorFilesNamesFromDoc(sensorFileListRecset);
            MatrixCodeplug mCodeplug = codeplug as MatrixCodeplug;
            mCodeplug.PCRBluetoothSensorFiles.Clear();
            foreach (var fname in updatedSensors)
            {
                PCRBluetoothSensorFile package = (sensorFileSet.ContainsKey(fname) && sensorFileSet[fname].FileContent?.Length > 0) ? CreateSensorFilePackageFromFile(sensorFileSet[fname]) : CreateSensorFilePackageFromName(fname);
                mCodeplug.PCRBluetoothSensorFiles.Add(package);
            }
        }

        /// <summary>
        /// Appends a record with its FileName set for each PBA sensor file not yet listed in the
        /// document.
        /// </summary>
        private void SyncSensorFileSetToRecSet(IRecSet sensorListRecset, Dictionary<string, FileItem> sensorFileSet, HashSet<string> sensorFileAlreadyInDoc)
        {
            foreach (var va in sensorFileSet.Where(x => !sensorFileAlreadyInDoc.Contains(x.Key)))
            {
                var child = sensorListRecset.AppendRecordWiChildSet();
                child.GetField<IStrField>("FileName").Value = va.Key;
            }
        }

        /// <summary>
        /// Maps file names to items for the SensorSettings set; duplicate names throw as in
        /// GetVAFilesFromPBA.
        /// </summary>
        private Dictionary<string, FileItem> GetSensorFilesFromPBA(PbaObject pba)
        {
            var res = new Dictionary<string, FileItem>();
            var vaFileSet = pba.FileSetList.Find(fs => fs.Name == "SensorSettings");
            if (vaFileSet != null)
            {
                vaFileSet.FileItemsList.ForEach(x => res.Add(Path.GetFileName(x.FilePath), x));
            }
            return res;
        }

        /// <summary>
        /// Names of the listed sensor files; each record must have a FileName field, since its
        /// value is read directly.
        /// </summary>
        private HashSet<string> GetSensorFilesNamesFromDoc(IRecSet sensorFileListRecset)
        {
            var sensorFileAlreadyInDoc = new HashSet<string>();
            foreach (var sensorFileRecordInDoc in sensorFileListRecset)
            {
                var fileNameField = sensorFileRecordInDoc.GetField<IStrField>("FileName");
                sensorFileAlreadyInDoc.Add(fileNameField.Value);
            }

            return sensorFileAlreadyInDoc;
        }

        /// <summary>
        /// Stages content in a temporary file, as CreatePackageFromFile does for voice
        /// announcements.
        /// </summary>
        private PCRBluetoothSensorFile CreateSensorFilePackageFromFile(FileItem sensorFile)
        {
            RMFile file = new RMFile()
            {
                Length = sensorFile.FileSize,
                Url = FileIO.GerenateTemperaryFile(sensorFile.FileContent)  // It's better to not read stream here to avoid heavy memory cost
            };

            var now = DateTime.UtcNow;
            return new PCRBluetoothSensorFile
            {
                RMFile = file,
                PackageName = Path.GetFileName(sensorFile.FilePath),
                ModifiedDate = now,
                CreatedDate = now
            };
        }

        /// <summary>
        /// Name-only sensor package, used when the PBA has no content for the name.
        /// </summary>
        private PCRBluetoothSensorFile CreateSensorFilePackageFromName(string name)
        {
            var now = DateTime.UtcNow;
            return new PCRBluetoothSensorFile
            {
                PackageName = name,
                RMFile = null,
                ModifiedDate = now,
                CreatedDate = now
            };
        }

        /// <summary>
        /// Fills the WoC configuration list, then clears each RMFile reference.
        /// </summary>
        public override void GetWoCConfigFiles(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            PopulateWoCConfigFiles(codeplug, pba, doc);
            ((MatrixCodeplug)codeplug).WoCConfigFiles.ForEach(x => x.RMFile = null);
        }

        /// <summary>
        /// WoC configuration files carry no staged content, so the after-read step only fills the
        /// list.
        /// </summary>
        public override void PopulateWoCConfigFilesAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
            if (doc == null)
            {
                return;
            }
            PopulateWoCConfigFiles(cruncherData.Codeplug, pba, doc);
        }

        /// <summary>
        /// Handles only PARADISE documents that have a Network record. The list ends with at most
        /// one entry, named by the configuration file field and carrying its version. An empty name
        /// leaves the list empty.
        /// </summary>
        private void PopulateWoCConfigFiles(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            if (doc.ProductLine != ProductFamily.PARADISE)
            {
                return;
            }

            var networkRecord = doc.Root.GetFirstRecordOfTopLevel("Network");

            if (networkRecord == null)
                return;
            string wocCfgFile = networkRecord.GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE").Value;

            string version = networkRecord.GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION").Value;

            MatrixCodeplug mCodeplug = codeplug as MatrixCodeplug;
            // Cleared before the empty-name check, so a document without a file removes the
            // entries of an earlier read.
            mCodeplug.WoCConfigFiles.Clear();

            if (string.IsNullOrEmpty(wocCfgFile))
                return;

            mCodeplug.WoCConfigFiles.Add(
                new WoCConfigFile
                {
                    PackageName = wocCfgFile,
                    Version = version,
                    RMFile = null,
                    ModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                });

        }

        /// <summary>
        /// Before packing, copies stored file sizes from the server-side codeplug into the
        /// document's voice announcement and sensor list records. Null data skips both.
        /// </summary>
        public override void UpdateDocumentBeforePacking(IBLDocument doc, PrepackData data)
        {
            if (data == null)
            {
                return;
            }

            UpdateVAFileSizeToDocument(doc, data);
            UpdateBSFileSizeToDocument(doc, data);
        }

        /// <summary>
        /// Walks the voice announcement list in the document and writes VAFileSize from the
        /// codeplug package of the same name. Missing structures, a non-matrix codeplug or a null
        /// list return early.
        /// </summary>
        private void UpdateVAFileSizeToDocument(IBLDocument doc, PrepackData data)
        {
            var vaStructor = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncement");
            if (vaStructor == null || vaStructor.TotalNum == 0)
                return;
            var vaFileItemSet = vaStructor[0].GetChild("VoiceAnnouncementListItems") as IRecSet;
            if (vaFileItemSet == null || vaFileItemSet.TotalNum == 0)
                return;

            var vaListInCodeplug = data?.EMRadioOnServer.Value as MatrixCodeplug;
            if (vaListInCodeplug?.PCRVoiceAnnouncements == null)
                return;
            var vaListInDocument = vaListInCodeplug.PCRVoiceAnnouncements;
            foreach(var vaFileItemRec in vaFileItemSet)
            {
                string vaName = vaFileItemRec.GetFieldNotNull<IStrField>("VAVFNLDLL_VAVFN").Value;
                // Matched by exact package name. The first package with that name is used, and
                // records without a match keep their size.
                var vaPackage = vaListInDocument.FirstOrDefault(t => t.PackageName == vaName);
                if (vaPackage != null)
                {
                    // A package without a size writes 0; Convert.ToInt32 throws OverflowException
                    // for a size beyond int range.
                    vaFileItemRec.GetFieldNotNull<IIntegerField>("VAFileSize").Value = vaPackage.FileSize.HasValue ? Convert.ToInt32(vaPackage.FileSize.Value) : 0;
                }
            }
        }

        /// <summary>
        /// Same size copy for sensor files into BSFileSize, matching on the FileName field.
        /// </summary>
        private void UpdateBSFileSizeToDocument(IBLDocument doc, PrepackData data)
        {
            var bsStructor = doc.Root.GetRecSetOfTopLevel("SensorSettings");
            if (bsStructor == null || bsStructor.TotalNum == 0)
                return;
            var bsFileItemSet = bsStructor[0].GetChildNotNull<IRecSet>("BluetoothSensorFileListItems");
            if (bsFileItemSet == null || bsFileItemSet.TotalNum == 0)
                return;

            var bsListInCodeplug = data?.EMRadioOnServer.Value as MatrixCodeplug;
            if (bsListInCodeplug?.PCRBluetoothSensorFiles== null)
                return;
            var bsListInDocument = bsListInCodeplug.PCRBluetoothSensorFiles;
            foreach (var bsFileItemRec in bsFileItemSet)
            {
                string bsName = bsFileItemRec.GetFieldNotNull<IStrField>("FileName").Value;
                var bsPackage = bsListInDocument.FirstOrDefault(t => t.PackageName == bsName);
                if (bsPackage != null)
                {
                    bsFileItemRec.GetFieldNotNull<IIntegerField>("BSFileSize").Value = bsPackage.FileSize.HasValue ? Convert.ToInt32(bsPackage.FileSize.Value) : 0;
                }
            }
        }

        /// <summary>
        /// Upgrade during a job. The options come from the stored codeplug's CFS, and the
        /// additional info may carry the Band. A null result from RadioUpgrade is reported as
        /// CryptoDllNotFoundOrEncryptFailed.
        /// </summary>
        public override RadioUpgradeResult UpgradeRadio(DeviceInfo deviceInfo, PbaObject pbaObject, CruncherData cruncherData)
        {
            RadioUpgrade radioUpgrade = new RadioUpgrade();
            var matrixCodeplug = cruncherData.Codeplug as MatrixCodeplug;
            OptionsCollection optionsCollection = OptionsCollection.DeserializeFromXML(matrixCodeplug.CFS);
            Dictionary<string, object> additionalInfo = FillAdditionalInfoForUpgrade(cruncherData.Radio, cruncherData.Codeplug);
            RadioUpgradeResult result = radioUpgrade.Upgrade(new KeyValuePair<PCRDeviceInfo, PbaObject>(deviceInfo as PCRDeviceInfo, pbaObject), matrixCodeplug.PCRFirmwareCodeplugPair, optionsCollection, additionalInfo);
            if (result == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CryptoDllNotFoundOrEncryptFailed);
            }
            return result;
        }

        /// <summary>
        /// Upgrade with an explicit package. The CFS options are rebuilt from three features read
        /// from the PBA itself, and no additional info is passed. A package that is not a
        /// PCRFirmwareCodeplugPair reaches RadioUpgrade as null.
        /// </summary>
        public override RadioUpgradeResult UpgradeRadio(DeviceInfo deviceInfo, PbaObject pbaObject, Package package)
        {
            var options = PopulateCfsCollection(deviceInfo, pbaObject);

            RadioUpgrade radioUpgrade = new RadioUpgrade();
            RadioUpgradeResult result = radioUpgrade.Upgrade(new KeyValuePair<PCRDeviceInfo, PbaObject>(deviceInfo as PCRDeviceInfo, pbaObject), package as PCRFirmwareCodeplugPair, options, null);
            if (result == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CryptoDllNotFoundOrEncryptFailed);
            }
            return result;
        }

        /// <summary>
        /// Recovery with an explicit package, built the same way as the package upgrade but calling
        /// Recover.
        /// </summary>
        public override RadioUpgradeResult RecoverRadio(DeviceInfo deviceInfo, PbaObject pbaObject, Package package)
        {
            var options = PopulateCfsCollection(deviceInfo, pbaObject);

            RadioUpgrade radioUpgrade = new RadioUpgrade();
            RadioUpgradeResult result = radioUpgrade.Recover(new KeyValuePair<PCRDeviceInfo, PbaObject>(deviceInfo as PCRDeviceInfo, pbaObject), package as PCRFirmwareCodeplugPair, options, null);
            if (result == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CryptoDllNotFoundOrEncryptFailed);
            }
            return result;
        }

        /// <summary>
        /// Builds an options collection from up to three firmware-related features; features whose
        /// block is absent from the PBA are left out.
        /// </summary>
        private OptionsCollection PopulateCfsCollection(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            var options = new OptionsCollection();
            PopulateCfsFields(deviceInfo, pbaObject, options, PCR_CFSFeatureCode.RADIO_FIRMWARE_TYPE.ToString());
            PopulateCfsFields(deviceInfo, pbaObject, options, PCR_CFSFeatureCode.FW_DTP.ToString());
            PopulateCfsFields(deviceInfo, pbaObject, options, PCR_CFSFeatureCode.LOCATIONFW.ToString());
            return options;
        }

        /// <summary>
        /// Reads the feature's value from the PBA and, when one exists, adds an option whose status
        /// is the first value's byte cast to OptionStatusEnum. A NotFoundThisTypeOfBlockinPBA error
        /// skips the feature; other CommonException errors are rethrown.
        /// </summary>
        private void PopulateCfsFields(DeviceInfo deviceInfo, PbaObject pbaObject, OptionsCollection options, string feature)
        {
            try
            {
                // The device info's family is converted back to the server-side ProductFamily that
                // the compile integration expects.
                var cppFamily = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(deviceInfo.Family);
                var cfsFieldsData = _compileIntegration.ExtractFieldValueFromPBA(cppFamily, pbaObject, feature, deviceInfo);
                if (cfsFieldsData.Any())
                {
                    var optionId = new PCR_OptionIDDefinition(feature);
                    OptionDesItem cfsFeature = new OptionDesItem(feature, optionId, cppFamily)
                    {
                        OptionStatus = (OptionStatusEnum)cfsFieldsData[0].GetFieldValue<byte>()
                    };
                    options.OptionsList.Add(cfsFeature);
                }
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                //No need to populate these fields to upgrade again if they do not exist in the PBA
                if (ex.ErrorCode != (uint)CommonErrorCode.NotFoundThisTypeOfBlockinPBA)
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// Returns an empty dictionary when the codeplug has no ExtendedFields. Otherwise it builds
        /// a radio-only document from the entities and adds that document's Band list value under
        /// the key "Band".
        /// </summary>
        private Dictionary<string, object> FillAdditionalInfoForUpgrade(Radio radio, Codeplug codeplug)
        {
            Dictionary<string, object> additionalInfo = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(((MatrixCodeplug)codeplug).ExtendedFields))
            {
                return additionalInfo;
            }
            var pair = new KeyValuePair<Radio, Codeplug>(radio, codeplug);
            var doc = _radioDataOperations.GetDocumentForOnlyRadioNode(pair, (ProductFamily)radio.ProductFamily.Value, null);
            var band = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel").GetFieldNotNull<IListField>("Band");
            additionalInfo.Add("Band", band.Value);
            return additionalInfo;
        }

        /// <summary>
        /// Handles only MATRIXREPEATER radios. A deep copy of the PBA is imported to get the
        /// codeplug's ExtendedFields, which are copied onto the write job data (created if missing)
        /// and onto the cruncher's codeplug.
        /// </summary>
        public override void FillJobUpdateDataInUpgrade(CruncherData cruncherData, PbaObject pba, DeviceInfo deviceInfo)
        {
            if (cruncherData.Radio.ProductFamily.GetValueOrDefault() != (int)ProductFamily.MATRIXREPEATER)
            {
                return;
            }
            // The import works on a clone, so the PBA passed in is not changed by it.
            var emRadio = ImportedUpgradePba(pba, deviceInfo).EMRadio;
            var emCodeplug = emRadio.Value as MatrixCodeplug;
            if (cruncherData.WriteJobUpdateData == null)
            {
                cruncherData.WriteJobUpdateData = new JPPCRWriteJobUpdateData();
            }
            (cruncherData.WriteJobUpdateData as JPPCRWriteJobUpdateData).ExtendedFields = emCodeplug.ExtendedFields;
            var codeplug = cruncherData.Codeplug as MatrixCodeplug;
            if (codeplug != null)
            {
                codeplug.ExtendedFields = emCodeplug.ExtendedFields;
            }
        }

        /// <summary>
        /// When IsNeedToSynceUpdateImage allows it, asks RadioUpgrade to sync codeplug data into
        /// the update image, passing a one-byte list that holds the CheckUpdateValidRadioModelGroup
        /// flag.
        /// </summary>
        public override void SyncCodeplugDataIntoUpdateImage(ProductFamily productFamily, int? changeIndicator, PbaObject pba, RadioUpgradeResult radioUpgradeResult, DeviceInfo devInfo)
        {
            if (IsNeedToSynceUpdateImage(productFamily, changeIndicator, devInfo))
            {
                List<byte> uuid = new List<byte>
                {
                    (byte)TargetFilesGenericPropertyFlag.CheckUpdateValidRadioModelGroup
                };
                RadioUpgrade radioUpgrade = new RadioUpgrade();
                radioUpgrade.SyncCodeplugDataIntoUpdateImage(productFamily, pba, uuid, radioUpgradeResult);
            }
        }

        /// <summary>
        /// When bit 0x20 of the change indicator is set and the device is a PCRDeviceInfo, the
        /// answer is the device's CLL capability regardless of family. Otherwise only PARADISE and
        /// NILE sync. A null indicator makes the lifted &amp; null, which also compares unequal to
        /// 0.
        /// </summary>
        private bool IsNeedToSynceUpdateImage(ProductFamily productFamily, int? changeIndicator, DeviceInfo devInfo)
        {
            if ((changeIndicator & 0x20) != 0 && devInfo is PCRDeviceInfo pcrDevice)
            {
                return pcrDevice.IsCLLCapable;
            }
            return productFamily == ProductFamily.PARADISE || productFamily == ProductFamily.NILE;
        }

        /// <summary>
        /// Imports a deep copy (DeepClone), so the caller's PBA is not changed by the import, and
        /// marks the password as not required.
        /// </summary>
        private ResultOfImportPBA ImportedUpgradePba(PbaObject pba, DeviceInfo deviceInfo)
        {
            PbaObject newpba = pba.DeepClone();
            var importParameter = new ImportParameter
            {
                IsPasswordRequired = false
            };
            return _compileIntegration.ImportPBA(newpba, deviceInfo, importParameter, 1, true);
        }


        /// <summary>
        /// The CFS block type is looked up only when bit 0x20 or bit 0x02 of the change indicator
        /// is set. For example 0x22 or 0x02 triggers the lookup, while 0x01 or null passes 0.
        /// </summary>
        public override PbaObject ClonePba(ProductFamily family, PbaObject currentPba, PbaObject writePba, int? changeIndicator, DeviceInfo devInfo)
        {
            bool blockTypeChanged = false;
            if (changeIndicator != null && ((changeIndicator & 0x20) != 0 || (changeIndicator & 0x02) != 0))
            {
                blockTypeChanged = true;
            }
            ushort cfsBlockType = blockTypeChanged ? GetCFSBlockType(writePba, family, devInfo) : (ushort)0x00;
            return PbaHandler.ClonePba(family, currentPba, writePba, cfsBlockType);
        }

        /// <summary>
        /// PHOENIX uses 0. Other families take the block type of the first field resolved for the
        /// LTD_CFS_CMP_TYPE entry, and the indexing throws when that result or its field list is
        /// empty.
        /// </summary>
        private ushort GetCFSBlockType(PbaObject pba, ProductFamily family, DeviceInfo devInfo)
        {
            if (family == ProductFamily.PHOENIX)
            {
                return 0;
            }
            var validationInfo = new List<ValidationInformation>();
            validationInfo.Add(CreateValidationInformation("LTD_CFS_CMP_TYPE", false));
            return _compileIntegration.PopulateValidationFields(validationInfo, family, pba, devInfo)[0].validationFieldList[0].BlockType;
        }

        /// <summary>
        /// Restore job: turns the target PBA into an editable document and restamps the
        /// last-programmed date and source. It restores key values from the supplied key XML and,
        /// for NILE, writes the last set job UUID. It then compiles the document against the target
        /// PBA.
        /// </summary>
        public override PbaObject ModifyTargetPbaObject_forRestoreJob(
            ProductFamily productFamily,
            PbaObject TargetPba,
            InputParamForModifyPba_ForRestoreJob inputParameters,
            DeviceInfo devInfo)
        {

            // Only MatrixCodeplug targets carry the fields used below.
            if (!(inputParameters.TargetCodeplug is MatrixCodeplug))
            {
                throw new ArgumentException("Not Matrix Codeplug", nameof(inputParameters));
            }

            MatrixCodeplug EM_Codeplug = inputParameters.TargetCodeplug as MatrixCodeplug;

            var CP_Doc = _compileIntegration.Decompile(productFamily, TargetPba, devInfo);


            // Only the first RAD_APP_INFO_CMP_TYPE record is edited.
            var RAD_APP_INFO_CMP_TYPE = CP_Doc["RAD_APP_INFO_CMP_TYPE"][0];

            // If LastProgrammedDate is null, this cast throws InvalidOperationException.
            System.DateTime LastProgramDate = (System.DateTime)EM_Codeplug.LastProgrammedDate;
            ModifyTargetPbaObject_forRestoreJobLastProgramDate(productFamily, RAD_APP_INFO_CMP_TYPE, LastProgramDate);

            ModifyTargetPbaObject_forRestoreJobTrackingSource(productFamily, RAD_APP_INFO_CMP_TYPE);


            // The key XML deserializes into PCRKeyData, whose lists the key helpers below match
            // against document records.
            PCRKeyData EM_PCRKeys = (PCRKeyData)Serializer.Deserialize_FromXMLString(inputParameters.PCRKeysIdAndValue_ForRestore, typeof(PCRKeyData));

            ModifyTargetPbaObject_forRestoreJobEnhancedProvacyKeys(CP_Doc, EM_PCRKeys);

            ModifyTargetPbaObject_forRestoreJobOtapAuthenticationKey(CP_Doc, EM_PCRKeys);

            ModifyTargetPbaObject_forRestoreJobRasKeys(productFamily, CP_Doc, EM_PCRKeys);

            ModifyTargetPbaObject_forRestoreJobSymmetricKeys(CP_Doc, EM_PCRKeys);

            ModifyTargetPbaObject_forRestoreJobPreSharedKeys(CP_Doc, EM_PCRKeys);

            if (productFamily == ProductFamily.NILE)
            {
                var lastSetJobUuid = inputParameters.TargetCodeplug.LastSetJobUuid;
                var rcLastSetJobUuid = CP_Doc["RAD_CFG_CMP_TYPE"][0]["RC_LASTJOBSETUUID"];
                ModifyTargetPbaObject_forRestoreLastSetJobUUID(rcLastSetJobUuid, lastSetJobUuid);
            }

            var newPbaObject = _compileIntegration.Compile(CP_Doc, TargetPba, devInfo);
            // When Compile returns null, the original TargetPba is returned, without the changes
            // made to the document.
            return newPbaObject != null ? newPbaObject : TargetPba;
        }

        /// <summary>
        /// Non-PHOENIX families store a two-digit year and zero-padded month, day, hour and minute
        /// in the RI_LPG fields. PHOENIX uses the RAI_LPD fields with a four-digit year. For
        /// example, month 7 becomes "07" and minute 5 becomes "05".
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobLastProgramDate(ProductFamily productFamily, ICPRecord RAD_APP_INFO_CMP_TYPE, System.DateTime LastProgramDate)
        {
            if (productFamily != ProductFamily.PHOENIX)
            {
                // Substring(2, 2) keeps the last two digits of a four-digit year.
                RAD_APP_INFO_CMP_TYPE["RI_LPGYEAR"].CPValue = LastProgramDate.Year.ToString(CultureInfo.InvariantCulture).Substring(2, 2);
                RAD_APP_INFO_CMP_TYPE["RI_LPGMONTH"].CPValue = LastProgramDate.Month.ToString("00", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RI_LPGDAY"].CPValue = LastProgramDate.Day.ToString("00", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RI_LPGHOUR"].CPValue = LastProgramDate.Hour.ToString("00", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RI_LPGMINUTES"].CPValue = LastProgramDate.Minute.ToString("00", CultureInfo.InvariantCulture);
            }
            else
            {
                RAD_APP_INFO_CMP_TYPE["RAI_LPDY"].CPValue = LastProgramDate.Year.ToString("0000", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RAI_LPDM"].CPValue = LastProgramDate.Month.ToString("00", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RAI_LPDD"].CPValue = LastProgramDate.Day.ToString("00", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RAI_LPDH"].CPValue = LastProgramDate.Hour.ToString("00", CultureInfo.InvariantCulture);
                RAD_APP_INFO_CMP_TYPE["RAI_LPDMIN"].CPValue = LastProgramDate.Minute.ToString("00", CultureInfo.InvariantCulture);

            }
        }

        /// <summary>
        /// Sets the last-programmed source to the CPS list value, in the field that matches the
        /// family.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobTrackingSource(ProductFamily productFamily, ICPRecord RAD_APP_INFO_CMP_TYPE)
        {
            if (productFamily != ProductFamily.PHOENIX)
            {
                RAD_APP_INFO_CMP_TYPE["RI_LPGSOURCE"].CPValue = RI_LPGSOURCE_Lov.CPS.Value;
            }
            else
            {
                RAD_APP_INFO_CMP_TYPE["RAI_LPS"].CPValue = RAI_LPS_Lov.CPS.Value;
            }

        }

        /// <summary>
        /// For each enhanced privacy record, finds the key whose Id equals the record's key id.
        /// When that key has a value, it is written as uppercase hex without padding, so 255
        /// becomes "FF". Unmatched records, or keys with a null value, keep their key.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobEnhancedProvacyKeys(ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {
            var ENHPRI_CMP_TYPE_Doc = CP_Doc["ENHPRI_CMP_TYPE"];

            if (ENHPRI_CMP_TYPE_Doc != null)
            {
                for (int i = 0; i < ENHPRI_CMP_TYPE_Doc.Count(); i++)
                {
                    var ENHPRI_CMP_TYPE_Record = ENHPRI_CMP_TYPE_Doc[i];

                    var ENHPRI_PKEYID = ENHPRI_CMP_TYPE_Record["ENHPRI_PKEYID"];

                    // The record's CPValue must be a boxed ulong: the (ulong) unboxing throws
                    // InvalidCastException for any other type before the conversion to long.
                    var matchPrivacyKey = EM_PCRKeys.PrivacyKeys.FirstOrDefault(key => key.Id == (long)(ulong)ENHPRI_PKEYID.CPValue);

                    if (matchPrivacyKey != null)
                    {
                        var ENHPRI_PKEY = ENHPRI_CMP_TYPE_Record["ENHPRI_PKEY"];
                        if (matchPrivacyKey.Value != null)
                        {
                            ENHPRI_PKEY.CPValue = string.Format(CultureInfo.InvariantCulture, "{0:X}", matchPrivacyKey.Value.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same id matching for OTAP records: OC_OTAPAUTHKEYID selects the key, and OC_OTAPCTMKEY
        /// receives its value as uppercase hex.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobOtapAuthenticationKey(ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {

            var OTAP_CFG_CMP_TYPE_Doc = CP_Doc["OTAP_CFG_CMP_TYPE"];

            if (OTAP_CFG_CMP_TYPE_Doc != null)
            {

                for (int i = 0; i < OTAP_CFG_CMP_TYPE_Doc.Count(); i++)
                {

                    var OTAP_CFG_CMP_TYPE_Record = OTAP_CFG_CMP_TYPE_Doc[i];

                    var OTAPKeyID = OTAP_CFG_CMP_TYPE_Record["OC_OTAPAUTHKEYID"];

                    var matchOTAPKey = EM_PCRKeys.OTAPKeys.FirstOrDefault(key => key.Id == (long)(ulong)OTAPKeyID.CPValue);
                    if (matchOTAPKey != null)
                    {
                        var OC_OTAPCTMKEY = OTAP_CFG_CMP_TYPE_Record["OC_OTAPCTMKEY"];
                        if (matchOTAPKey.Value != null)
                        {
                            OC_OTAPCTMKEY.CPValue = string.Format(CultureInfo.InvariantCulture, "{0:X}", matchOTAPKey.Value.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repeater families restore RAS keys in BASE_REPEATER_CMP_TYPE records. Every other
        /// family, listed or not, uses the subscriber RASDATA_CMP_TYPE records.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobRasKeys(ProductFamily productFamily, ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {          
            switch (productFamily)
            {
                case ProductFamily.PARADISEREPEATER:
                case ProductFamily.MATRIXREPEATER:
                    ModifyTargetPbaObject_forRestoreJobRasKeysRepeater(CP_Doc, EM_PCRKeys);
                    break;
                case ProductFamily.PARADISE:
                case ProductFamily.PARADISELIGHT:
                case ProductFamily.NILE:
                default:
                    ModifyTargetPbaObject_forRestoreJobRasKeysSubscriber(CP_Doc, EM_PCRKeys);
                    break;
            }
        }
        /// <summary>
        /// Matches keys by comparing each key's Alias with the record's alias string. The value is
        /// stored through CompileUtility.GetHashValue rather than as-is.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobRasKeysSubscriber(ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {
            var RASDATA_CMP_TYPE_Doc = CP_Doc["RASDATA_CMP_TYPE"];

            if (RASDATA_CMP_TYPE_Doc != null)
            {

                for (int i = 0; i < RASDATA_CMP_TYPE_Doc.Count(); i++)
                {

                    var RASDATA_CMP_TYPE_Record = RASDATA_CMP_TYPE_Doc[i];

                    var RASDATA_RASALIAS = RASDATA_CMP_TYPE_Record["RASDATA_RASALIAS"];

                    var matchRasKey = EM_PCRKeys.RASKeys.FirstOrDefault(key => key.Alias == (string)RASDATA_RASALIAS.CPValue);

                    if (matchRasKey != null)
                    {
                        var RASDATA_RASKEY = RASDATA_CMP_TYPE_Record["RASDATA_RASKEY"];
                        RASDATA_RASKEY.CPValue = CompileUtility.GetHashValue(matchRasKey.Value);
                    }

                }
            }
        }

        /// <summary>
        /// Repeater version of the RAS key restore, using the BR_RASALIAS and BR_RASKEY fields.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobRasKeysRepeater(ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {
            var BASE_REPEATER_CMP_TYPE = CP_Doc["BASE_REPEATER_CMP_TYPE"];

            if (BASE_REPEATER_CMP_TYPE != null)
            {
                for (int i = 0; i < BASE_REPEATER_CMP_TYPE.Count(); i++)
                {
                    var BASE_REPEATER_CMP_TYPE_Record = BASE_REPEATER_CMP_TYPE[i];

                    var BR_RASALIAS = BASE_REPEATER_CMP_TYPE_Record["BR_RASALIAS"];

                    var matchRasKey = EM_PCRKeys.RASKeys.FirstOrDefault(key => key.Alias == (string)BR_RASALIAS.CPValue);

                    if (matchRasKey != null)
                    {
                        var BR_RASKEY = BASE_REPEATER_CMP_TYPE_Record["BR_RASKEY"];
                        BR_RASKEY.CPValue = CompileUtility.GetHashValue(matchRasKey.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Symmetric keys are matched by id like the privacy keys but stored as-is, without hex
        /// formatting or hashing.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobSymmetricKeys(ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {
            var AESPRI_CMP_TYPE = CP_Doc["AESPRI_CMP_TYPE"];

            if (AESPRI_CMP_TYPE != null)
            {
                for (int i = 0; i < AESPRI_CMP_TYPE.Count(); i++)
                {
                    var AESPRI_CMP_TYPE_Record = AESPRI_CMP_TYPE[i];

                    var AESPRI_PKEYID = AESPRI_CMP_TYPE_Record["AESPRI_PKEYID"];

                    var matchAESKey = EM_PCRKeys.SymmetricKeys.FirstOrDefault(key => key.Id == (long)(ulong)AESPRI_PKEYID.CPValue);

                    if (matchAESKey != null)
                    {
                        var AESPRI_PKEY = AESPRI_CMP_TYPE_Record["AESPRI_PKEY"];
                        AESPRI_PKEY.CPValue = matchAESKey.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Pre-shared keys are matched by alias against PSKDATA_PSKID and stored as-is in
        /// PSKDATA_PSKDATA.
        /// </summary>
        private static void ModifyTargetPbaObject_forRestoreJobPreSharedKeys(ICPDocument CP_Doc, PCRKeyData EM_PCRKeys)
        {
            var PSK_DATA_CMP_TYPE = CP_Doc["PSK_DATA_CMP_TYPE"];

            if (PSK_DATA_CMP_TYPE != null)
            {
                for (int i = 0; i < PSK_DATA_CMP_TYPE.Count(); i++)
                {
                    var PSK_DATA_CMP_TYPE_Record = PSK_DATA_CMP_TYPE[i];

                    var PSKDATA_PSKID = PSK_DATA_CMP_TYPE_Record["PSKDATA_PSKID"];

                    var matchPSKKey = EM_PCRKeys.PreSharedKeys.FirstOrDefault(key => key.Alias == (string)PSKDATA_PSKID.CPValue);

                    if (matchPSKKey != null)

                    {
                        var PSKDATA_PSKDATA = PSK_DATA_CMP_TYPE_Record["PSKDATA_PSKDATA"];
                        PSKDATA_PSKDATA.CPValue = matchPSKKey.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the start of the field's byte stream with the job UUID, in the byte order
        /// ConvertGuidBytes produces. A missing UUID writes Guid.Empty. A field whose value is not
        /// a ByteArrayValue, or that has no data stream, is left alone.
        /// </summary>
        private void ModifyTargetPbaObject_forRestoreLastSetJobUUID(
                                  ICPField RC_LASTJOBSETUUID, Guid? lastSetJobUuid)
        {
            if (!lastSetJobUuid.HasValue)
            {
                lastSetJobUuid = Guid.Empty;
            }
            if (!(RC_LASTJOBSETUUID.CPValue is ByteArrayValue))
            {
                return;
            }
            ByteArrayValue byteArrayValue = (ByteArrayValue)RC_LASTJOBSETUUID.CPValue;
            if (byteArrayValue.Data == null)
            {
                return;
            }
            var stream = byteArrayValue.Data;
            byte[] lastSetJobUuidBytes = lastSetJobUuid.Value.ToByteArray();
            var uuid = ConvertGuidBytes(lastSetJobUuidBytes);
            // Writing starts at position 0 (uint.MinValue) and replaces the first 16 bytes, so the
            // stream must be writable and seekable.
            stream.Seek(uint.MinValue, SeekOrigin.Begin);
            stream.Write(uuid, 0, uuid.Length);
        }

        /// <summary>
        /// Guid.ToByteArray stores the first three groups little-endian; this reverses bytes 0-3,
        /// 4-5 and 6-7 to match the order of the GUID's text form. For
        /// 00112233-4455-6677-8899-aabbccddeeff, the input 33 22 11 00 55 44 77 66 88 99 … becomes
        /// 00 11 22 33 44 55 66 77 88 99 ….
        /// </summary>
        private byte[] ConvertGuidBytes(byte[] uuidBytes)
        {
            // ending 8 bytes wouldn't have byte endianness. So no swap is needed. 

            byte[] bytes = new byte[uuidBytes.Length];
            bytes[0 + 3] = uuidBytes[0];
            bytes[1 + 1] = uuidBytes[1];
            bytes[2 - 1] = uuidBytes[2];
            bytes[3 - 3] = uuidBytes[3];
            bytes[4 + 1] = uuidBytes[4];
            bytes[5 - 1] = uuidBytes[5];
            bytes[7 - 1] = uuidBytes[7];
            bytes[6 + 1] = uuidBytes[6];

            for (int idx = 8; idx < uuidBytes.Length; idx++)
            {
                bytes[idx] = uuidBytes[idx];
            }

            return bytes;
        }

        private string GetVersionDividedDotFor8(string version)
        {
            string versionRelease = version.Substring(0, 2);
            string versionMajor = version.Substring(2, 2);
            string versionMinor = version.Substring(4, 2);
            string versionBuild = version.Substring(6, 2);
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", versionRelease, versionMajor, versionMinor, versionBuild);
        }

        /// <summary>
        /// Drops the first character and formats the next six as R-prefixed pairs, so "X010203"
        /// becomes "R01.02.03".
        /// </summary>
        private string GetVersionDividedDotFor7(string version)
        {
            string versionMajor = version.Substring(1, 2);
            string versionMinor = version.Substring(3, 2);
            string versionBuild = version.Substring(5, 2);
            return string.Format(CultureInfo.InvariantCulture, "R{0}.{1}.{2}", versionMajor, versionMinor, versionBuild);
        }

        /// <summary>
        /// Keeps the first character, then formats three pairs and a four-character revision, so
        /// "R0102031234" becomes "R01.02.03.1234".
        /// </summary>
        private string GetVersionDividedDotFor11(string version)
        {
            string versionRelease = version.Substring(0, 1);
            string versionMajor = version.Substring(1, 2);
            string versionMinor = version.Substring(3, 2);
            string versionBuild = version.Substring(5, 2);
            string versionRevision = version.Substring(7, 4);
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}.{3}.{4}" ,versionRelease, versionMajor, versionMinor, versionBuild, versionRevision);
        }
        /// <summary>
        /// Writes device info into the document. General fields go into the DeviceInfo record under
        /// the current radio, which is created when absent, and firmware identity fields go onto
        /// the radio record itself. Null values are skipped, so they never clear a field.
        /// </summary>
        public override void UpdateField_DeviceInfoToDoc(DeviceInfo deviceInfo, IBLDocument docWithConfigAndRadio)
        {
            var DeviceInfo_RecSet = docWithConfigAndRadio.CurRadio.GetChildNotNull<IRecSet>("DeviceInfo");
            IRecord DeviceInfo_Record = null;
            // The record is ensured before the null check, so even a null deviceInfo leaves an
            // empty DeviceInfo record in place.
            if (!DeviceInfo_RecSet.Any())
            {
                DeviceInfo_Record = DeviceInfo_RecSet.AppendRecordWiChildSet();
            }
            else
            {
                DeviceInfo_Record = DeviceInfo_RecSet[0];
            }
            if (deviceInfo == null)
            {
                return;
            }
            // The device info must be a PCRDeviceInfo; the as-cast gives null otherwise, and the
            // next line dereferences it.
            PCRDeviceInfo pcrDeviceInfo = deviceInfo as PCRDeviceInfo;
            var family = CommonUtility.ProductFamilyConverter.FromCCCProductFamily(pcrDeviceInfo.Family);
            // Families other than MATRIX and MATRIXREPEATER get the 32 MB platform flag set on the
            // passed object itself, which then selects the 32M flash size key below.
            switch (family)
            {
                case ProductFamily.MATRIX:
                case ProductFamily.MATRIXREPEATER:
                    break;
                default:
                    pcrDeviceInfo.Is32MPlatform = true;
                    break;
            }

            var mapOfDeviceInfoFields = new Dictionary<string, object>
            {
                {"CS_BLVER",pcrDeviceInfo.BootloaderVersion },
                {"CS_BTMACADDRESS",pcrDeviceInfo.BluetoothMacAddress },
                {"CS_APWIFIMACADDRESS",pcrDeviceInfo.ApWifiMacAddress },
                {"RI_IMEI",pcrDeviceInfo.IMEI  },
                {"RI_IMEI2",pcrDeviceInfo.IMEI2 },
            };

            // Is32MPlatform picks between the 8M and 32M list keys.
            mapOfDeviceInfoFields.Add("CS_FLASH_SIZE", !pcrDeviceInfo.Is32MPlatform ? CS_FLASH_SIZE_Lov.FlashSize_8M.Key : CS_FLASH_SIZE_Lov.FlashSize_32M.Key);

            // The helpers below add MAC, PSDT, FPGA and password entries. Their keys must stay
            // distinct, since Dictionary.Add throws on a duplicate.
            UpdateField_DeviceInfoToDocMacAddress(docWithConfigAndRadio, pcrDeviceInfo, mapOfDeviceInfoFields);

            UpdateField_DeviceInfoToDocPsdt(pcrDeviceInfo, mapOfDeviceInfoFields);

            UpdateField_DeviceInfoToDocFpga(pcrDeviceInfo, mapOfDeviceInfoFields);

            UpdateField_DeviceInfoToDocPassword(pcrDeviceInfo, mapOfDeviceInfoFields);

            // Firmware identity goes to the radio record. The DSP and DTP flags become list keys:
            // FWTYPE_ANALOG_AND_DIGITAL when DSP is on and WITHFWDTP when DTP is on.
            var mapOfSpecialDeviceInfoFields = new Dictionary<string, string>
            {
                {"CS_FWID",pcrDeviceInfo.UUID  },
                {"CS_FWTYPE",!pcrDeviceInfo.IsDSPEnabled ? CS_FWTYPE_Lov.FWTYPE_ANALOG.Key : CS_FWTYPE_Lov.FWTYPE_ANALOG_AND_DIGITAL.Key},
                {"CS_FWDTPEN", pcrDeviceInfo.IsDTPEnabled ? CS_FWDTPEN_Lov.WITHFWDTP.Key : CS_FWDTPEN_Lov.NONEFWDTP.Key},
                {"CS_FWVER",pcrDeviceInfo.SoftwareVersion },
                {"CS_BPFWVER",pcrDeviceInfo.BpFirmwareVersion },
                {"CS_PHYSICALSERIALNUM", pcrDeviceInfo.PhysicalSerialNumber }
            };

            UpdateField_DeviceInfoToDocMapOfDeviceInfoFields(DeviceInfo_Record, mapOfDeviceInfoFields);

            UpdateField_DeviceInfoToDocMapOfSpecialDeviceInfoFields(docWithConfigAndRadio, mapOfSpecialDeviceInfoFields);
        }

        /// <summary>
        /// For PARADISEREPEATER documents CS_MACADDRESS takes MacAddressPort1, falling back to
        /// MacAddress when the port value is empty; other families use MacAddress directly. The
        /// reverse method fills only MacAddressPort1 for that family.
        /// </summary>
        private static void UpdateField_DeviceInfoToDocMacAddress(IBLDocument docWithConfigAndRadio, PCRDeviceInfo pcrDeviceInfo, Dictionary<string, object> mapOfDeviceInfoFields)
        {
            if (docWithConfigAndRadio.ProductLine == ProductFamily.PARADISEREPEATER)
            {
                string colMac1 = pcrDeviceInfo.MacAddressPort1;
                if (string.IsNullOrEmpty(colMac1) && !string.IsNullOrEmpty(pcrDeviceInfo.MacAddress))
                {
                    colMac1 = pcrDeviceInfo.MacAddress; //if column Mac1 is not populated, try populating it with MacAddress
                }
                mapOfDeviceInfoFields.Add("CS_MACADDRESS", colMac1);
            }
            else
            {
                mapOfDeviceInfoFields.Add("CS_MACADDRESS", pcrDeviceInfo.MacAddress);
            }
        }

        /// <summary>
        /// A PSDT version of 7 or 11 characters is reformatted with dots. Any other length, or
        /// null, is passed through as-is, and a null value is later skipped.
        /// </summary>
        private void UpdateField_DeviceInfoToDocPsdt(PCRDeviceInfo pcrDeviceInfo, Dictionary<string, object> mapOfDeviceInfoFields)
        {
            if (pcrDeviceInfo.PsdtVersion != null && pcrDeviceInfo.PsdtVersion.Length == 7)
            {
                mapOfDeviceInfoFields.Add("CS_PSDTVER", GetVersionDividedDotFor7(pcrDeviceInfo.PsdtVersion));
            }
            else if (pcrDeviceInfo.PsdtVersion != null && pcrDeviceInfo.PsdtVersion.Length == 11)
            {
                mapOfDeviceInfoFields.Add("CS_PSDTVER", GetVersionDividedDotFor11(pcrDeviceInfo.PsdtVersion));
            }
            else
            {
                mapOfDeviceInfoFields.Add("CS_PSDTVER", pcrDeviceInfo.PsdtVersion);
            }
        }

        /// <summary>
        /// The FPGA controller and wireline versions are each added only when they are exactly 8
        /// characters, formatted by GetVersionDividedDotFor8. Without FpgaInfo neither key is
        /// added.
        /// </summary>
        private void UpdateField_DeviceInfoToDocFpga(PCRDeviceInfo pcrDeviceInfo, Dictionary<string, object> mapOfDeviceInfoFields)
        {
            if (pcrDeviceInfo.FpgaInfo == null)
            {
                return;
            }

            if (pcrDeviceInfo.FpgaInfo.FPGAControllerActiveVersion is string && pcrDeviceInfo.FpgaInfo.FPGAControllerActiveVersion.Length == 8)
            {
                mapOfDeviceInfoFields.Add("CS_CTRLFPGAVER", GetVersionDividedDotFor8(pcrDeviceInfo.FpgaInfo.FPGAControllerActiveVersion));
            }

            if (pcrDeviceInfo.FpgaInfo.FPGAWirelineActiveVersion is string && pcrDeviceInfo.FpgaInfo.FPGAWirelineActiveVersion.Length == 8)
            {
                mapOfDeviceInfoFields.Add("CS_WLFPGAVER", GetVersionDividedDotFor8(pcrDeviceInfo.FpgaInfo.FPGAWirelineActiveVersion));
            }
        }

        /// <summary>
        /// The salt is stored as Base64 and the algorithm id as invariant text; both are skipped
        /// when there is no password status or no salt.
        /// </summary>
        private static void UpdateField_DeviceInfoToDocPassword(PCRDeviceInfo pcrDeviceInfo, Dictionary<string, object> mapOfDeviceInfoFields)
        {
            if (pcrDeviceInfo.PasswordStatus == null || pcrDeviceInfo.PasswordStatus.Salt == null)
            {
                return;
            }

            mapOfDeviceInfoFields.Add("PWD_SALT", Convert.ToBase64String(pcrDeviceInfo.PasswordStatus.Salt));
            mapOfDeviceInfoFields.Add("PWD_ALGID", pcrDeviceInfo.PasswordStatus.AlgorithmID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets each non-null value on the record's field of the same name; that field must exist
        /// whenever its value is non-null.
        /// </summary>
        private static void UpdateField_DeviceInfoToDocMapOfDeviceInfoFields(IRecord DeviceInfo_Record, Dictionary<string, object> mapOfDeviceInfoFields)
        {
            foreach (var item in mapOfDeviceInfoFields)
            {
                var cpField = DeviceInfo_Record.GetField(item.Key);
                if (item.Value != null)
                {
                    cpField.SetFieldValue(item.Value);
                }
            }
        }

        /// <summary>
        /// Same for the radio record; the field is looked up only for non-null values.
        /// </summary>
        private static void UpdateField_DeviceInfoToDocMapOfSpecialDeviceInfoFields(IBLDocument docWithConfigAndRadio, Dictionary<string, string> mapOfSpecialDeviceInfoFields)
        {
            foreach (var item in mapOfSpecialDeviceInfoFields)
            {
                if (item.Value != null)
                {
                    var cpField = docWithConfigAndRadio.CurRadio.GetField(item.Key);
                    cpField.SetFieldValue(item.Value);
                }
            }
        }

        /// <summary>
        /// Gives an empty string when the field is missing, so flags derived from it compare false
        /// instead of throwing.
        /// </summary>
        private string GetValueFromStrField(IRecord record, string field)
        {
            var docUuid = record.GetField<IStrField>(field);
            return (docUuid != null) ? docUuid.Value : string.Empty;
        }

        /// <summary>
        /// List field counterpart of GetValueFromStrField, returning the selected key or an empty
        /// string.
        /// </summary>
        private string GetValueFromListField(IRecord record, string field)
        {
            var docUuid = record.GetField<IListField>(field);
            return (docUuid != null) ? docUuid.Value : string.Empty;
        }

        /// <summary>
        /// Reverse of UpdateField_DeviceInfoToDoc for a PCRDeviceInfo: reads the DeviceInfo record
        /// and the radio fields back into the object. It returns early when the record does not
        /// exist, and other device info types are ignored.
        /// </summary>
        public override void UpdateField_DocToDeviceInfo(
            DeviceInfo deviceInfo,
            IBLDocument doc)
        {
            var pcrDevice = deviceInfo as PCRDeviceInfo;
            if (pcrDevice != null)
            {
                var DeviceInfo_RecSet = doc.CurRadio.GetChildNotNull<IRecSet>("DeviceInfo");
                IRecord DeviceInfo_Record = null;
                if (DeviceInfo_RecSet.Any())
                {
                    DeviceInfo_Record = DeviceInfo_RecSet[0];
                }
                if (DeviceInfo_Record == null)
                {
                    return;
                }

                // Flags are rebuilt by exact ordinal comparison with the list keys, so a missing
                // field yields false.
                pcrDevice.Is32MPlatform = GetValueFromListField(DeviceInfo_Record, "CS_FLASH_SIZE").Equals(CS_FLASH_SIZE_Lov.FlashSize_32M.Key, StringComparison.Ordinal);

                pcrDevice.BootloaderVersion = GetValueFromStrField(DeviceInfo_Record, "CS_BLVER");
                pcrDevice.BluetoothMacAddress = GetValueFromStrField(DeviceInfo_Record, "CS_BTMACADDRESS");
                pcrDevice.ApWifiMacAddress = GetValueFromStrField(DeviceInfo_Record, "CS_APWIFIMACADDRESS");
                pcrDevice.IMEI = GetValueFromStrField(DeviceInfo_Record, "RI_IMEI");
                pcrDevice.IMEI2 = GetValueFromStrField(DeviceInfo_Record, "RI_IMEI2");

                pcrDevice.UUID = GetValueFromStrField(doc.CurRadio, "CS_FWID");

                pcrDevice.SoftwareVersion = GetValueFromStrField(doc.CurRadio, "CS_FWVER");

                pcrDevice.IsDSPEnabled = GetValueFromListField(doc.CurRadio, "CS_FWTYPE").Equals(CS_FWTYPE_Lov.FWTYPE_ANALOG_AND_DIGITAL.Key, StringComparison.Ordinal);

                pcrDevice.IsDTPEnabled = GetValueFromListField(doc.CurRadio, "CS_FWDTPEN").Equals(CS_FWDTPEN_Lov.WITHFWDTP.Key, StringComparison.Ordinal);

                // PasswordStatus is replaced on every call. Salt and algorithm id are set only
                // when PWD_SALT is non-blank; Convert.FromBase64String throws FormatException on
                // invalid text, and PWD_ALGID must parse as a uint.
                pcrDevice.PasswordStatus = new Pritatro.Common.Communication.CommonUtil.PasswordStatus();
                var saltStr = ((IStrField)doc.CurRadio.GetDeviceInfoFieldFromRadioRecord("PWD_SALT")).Value;
                if (!string.IsNullOrWhiteSpace(saltStr))
                {
                    pcrDevice.PasswordStatus.Salt = Convert.FromBase64String(saltStr);
                    pcrDevice.PasswordStatus.AlgorithmID = Convert.ToUInt32(((IStrField)doc.CurRadio.GetDeviceInfoFieldFromRadioRecord("PWD_ALGID")).Value, NumberFormatInfo.InvariantInfo);
                }

                pcrDevice.PhysicalSerialNumber = GetValueFromStrField(doc.CurRadio, "CS_PHYSICALSERIALNUM");

                // Mirrors the MAC split used when writing: repeaters read into MacAddressPort1,
                // others into MacAddress.
                if (doc.ProductLine == ProductFamily.PARADISEREPEATER)
                {
                    pcrDevice.MacAddressPort1 = GetValueFromStrField(DeviceInfo_Record, "CS_MACADDRESS");
                }
                else
                {
                    pcrDevice.MacAddress = GetValueFromStrField(DeviceInfo_Record, "CS_MACADDRESS");
                }

                UpdateField_DocToDeviceInfoSyncFpga(doc, pcrDevice, DeviceInfo_Record);
            }
        }

        private static void UpdateField_DocToDeviceInfoSyncFpga(IBLDocument doc, PCRDeviceInfo pcrDevice, IRecord deviceInfo_Record)
        {
            var virtualRadio = doc.CurConfiguration.GetChild("VirtualRadioModel") as IRecSet;
            var radioRecord = virtualRadio?[0];
            if (radioRecord != null && radioRecord.IsBandit())
            {
                if (pcrDevice.FpgaInfo == null)
                    pcrDevice.FpgaInfo = new FpgaInfo();

                var ctrl_deviceVersion = deviceInfo_Record.GetField("CS_CTRLFPGAVER")?.GetFieldValue() as string;
                if (ctrl_deviceVersion != null && !string.IsNullOrEmpty(ctrl_deviceVersion))
                {
                    pcrDevice.FpgaInfo.FPGAControllerActiveVersion = ctrl_deviceVersion.Replace(".", "");
                }
                var wirelineVersion = deviceInfo_Record.GetField("CS_WLFPGAVER")?.GetFieldValue() as string;
                if (wirelineVersion != null)
                {
                    pcrDevice.FpgaInfo.FPGAWirelineActiveVersion = wirelineVersion.Replace(".", "");
                }
            }
        }

        /// <summary>
        /// Turns provisioning tables into SAC and TG database files inside the PBA's
        /// PCRTCProvFileSet. The zipped DataSet is restored, and each non-empty table is
        /// bulk-copied into a database file in a per-call temporary directory. The file bytes then
        /// replace any item of the same name. Null or empty input does nothing.
        /// </summary>
        public override void SpecialHandlingAfterPacking(byte[] provTables, PbaObject targetPBA)
        {
            if (provTables == null || provTables.Length == 0) return;

            // A new GUID per call gives each call its own directory, which is removed with all its
            // files in the finally block.
            string tmpDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                                         "Pritatro\\CommonCPS\\BLL\\Temp", Guid.NewGuid().ToString());

            if (!Directory.Exists(tmpDir))
            {
                Directory.CreateDirectory(tmpDir);
            }

            DataSet dataSet = Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationDataModelUtils.DeserializeAndUnzip<DataSet>(provTables);

            //Find the tc file set in pba.
            var tcFileSet = targetPBA.FileSetList.FirstOrDefault(f => f.Name == "PCRTCProvFileSet");

            // The file set is created and added when missing, so the results below always have a
            // set to go into.
            if (tcFileSet == null)
            {
                tcFileSet = new FileSet("PCRTCProvFileSet");
                targetPBA.FileSetList.Add(tcFileSet);
            }

            try
            {
                string tcPath = Path.Combine(tmpDir, "SAC.db");

                IBatchProvider sacProvider = BatchProviderRepository.Instance.GetBatchProvider("SAC_Data", targetPBA.CodeplugData.CPVersion, dataSet);
                // The bulk copy targets SAC.db in the temporary directory, with 10000 passed as
                // the final constructor argument.
                DataTableBulkCopy sacBulkCopy = new DataTableBulkCopy(dataSet.Tables["SACRecord"], tcPath, sacProvider, 10000);

                // An empty SACRecord table leaves any existing SAC item untouched.
                if (!sacBulkCopy.IsDataTableEmpty)
                {
                    // When the file set already has a SAC item (its name compared ignoring case),
                    // its content is written to the target path before the copy.
                    FileItem tcTemplateFile = tcFileSet.FileItemsList.Where(a => a.Name.Equals("SAC", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (tcTemplateFile != null)
                    {
                        File.WriteAllBytes(tcPath, tcTemplateFile.FileContent);
                    }

                    //do bulk copy
                    sacBulkCopy.Copy();

                    using (FileStream fs = new FileStream(sacBulkCopy.TargetPath, FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                        // The old SAC item is removed before the new one is added, so the set
                        // keeps one item with that exact name.
                        tcFileSet.FileItemsList.RemoveAll(f => f.Name == "SAC");
                        tcFileSet.FileItemsList.Add(new FileItem(0, null, buffer.Length, buffer, null, "SAC"));
                    }
                }

                IBatchProvider tgsaProvider = BatchProviderRepository.Instance.GetBatchProvider("TG_Data", targetPBA.CodeplugData.CPVersion, dataSet);
                DataTableBulkCopy tgsaBulkCopy = new DataTableBulkCopy(dataSet.Tables["TGSARecord"],
                                                                       Path.Combine(tmpDir, "TG.db"),
                                                                       tgsaProvider, 10000);

                // TG has no template step; an empty TGSARecord table leaves any TG item untouched.
                if (!tgsaBulkCopy.IsDataTableEmpty)
                {
                    //do bulk copy
                    tgsaBulkCopy.Copy();

                    using (FileStream fs = new FileStream(tgsaBulkCopy.TargetPath, FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                        tcFileSet.FileItemsList.RemoveAll(f => f.Name == "TG");
                        tcFileSet.FileItemsList.Add(new FileItem(0, null, buffer.Length, buffer, null, "TG"));
                    }
                }
            }
            finally
            {
                Directory.Delete(tmpDir, true);
            }
        }


        /// <summary>
        /// Every family except PCR is unpacked into a codeplug.
        /// </summary>
        public override bool RequireUnpackCodeplug(ProductFamily productFamily)
        {
            return productFamily != ProductFamily.PCR;
        }

        /// <summary>
        /// Packing is required for all families.
        /// </summary>
        public override bool RequirePackCodeplug(ProductFamily productFamily)
        {
            return true;
        }

        /// <summary>
        /// Only PCR may skip unpacking, and its result gets an empty configuration; any other
        /// family throws ArgumentException.
        /// </summary>
        public override void ProcessNotRequireUnpackCodeplug(ResultOfImportPBA result, PbaObject pba, ProductFamily productFamily, KeyValuePair<Radio, Codeplug>? EMRadioOnServer)
        {
            if (productFamily == ProductFamily.PCR)
            {
                ProcessNotRequireUnpackCodeplug_DMR3Controller(result);
                return;
            }
            throw new ArgumentException("Product family not supported.");
        }

        private void ProcessNotRequireUnpackCodeplug_DMR3Controller(ResultOfImportPBA result)
        {
            result.ConfigColumn =
                            new Configuration()
                            {
                                ProductFamily = ProductFamily.PCR,
                                ConfigurationExt = new Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationExtention()
                            };
        }

        /// <summary>
        /// True when any task has the Recovery type; null tasks mean false.
        /// </summary>
        public override bool IsRecover(CruncherData jpData)
        {
            if (jpData.Tasks != null)
            {
                return jpData.Tasks.Any(x => x.TaskType == (int)JPTaskType.Recovery);
            }
            return false;
        }

        /// <summary>
        /// Recovers the radio from the stored firmware pair and CFS options, imports the recovered
        /// PBA, and replaces the cruncher's configuration, radio and codeplug with the imported
        /// ones. The write job data resets the password settings to an empty password, 0 attempts,
        /// NONE policy and not per device. Identity fields come from the imported codeplug.
        /// </summary>
        public override RadioUpgradeResult ProcessRecoverJob(DeviceInfo deviceInfo, PbaObject pbaObject, CruncherData jpData)
        {
            RadioUpgrade radioUpgrade = new RadioUpgrade();
            var matrixCodeplug = jpData.Codeplug as MatrixCodeplug;
            OptionsCollection optionsCollection = OptionsCollection.DeserializeFromXML(matrixCodeplug.CFS);
            Dictionary<string, object> additionalInfo = FillAdditionalInfoForUpgrade(jpData.Radio, jpData.Codeplug);
            RadioUpgradeResult result = radioUpgrade.Recover(new KeyValuePair<PCRDeviceInfo, PbaObject>(deviceInfo as PCRDeviceInfo, pbaObject), matrixCodeplug.PCRFirmwareCodeplugPair, optionsCollection, additionalInfo);
            if (result == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CryptoDllNotFoundOrEncryptFailed);
            }
            // The PBA and device info from the recovery result, not the inputs, are imported.
            var importCodePlugResult = ImportedUpgradePba(result.Pba, result.DeviceInfo);
            var importedMatrixCodeplug = importCodePlugResult.EMRadio.Value as MatrixCodeplug;
            JPPCRWriteJobUpdateData jpppcrWriteJobUpdateData = new JPPCRWriteJobUpdateData
            {
                IsPasswordPerDevice = false,
                CodeplugPassword = string.Empty,
                MaxAttempts = 0,
                PasswordPolicy = PCRPasswordPolicy.NONE,
                AccessoryIP = importedMatrixCodeplug.AccessoryIP,
                CAI = importedMatrixCodeplug.CAI,
                FiveToneId = importedMatrixCodeplug.FiveToneId,
                RadioAlias = importedMatrixCodeplug.RadioAlias,
                RadioId = importedMatrixCodeplug.RadioId,
                SubscriberIP = importedMatrixCodeplug.SubscriberIP,
                WAVEUSERID = importedMatrixCodeplug.WAVEUSERID,
                WAVEUSERPASSWORD = importedMatrixCodeplug.WAVEUSERPASSWORD,
                WAVEACTIVATIONCODE = importedMatrixCodeplug.WAVEACTIVATIONCODE,
                CallerAlias = importedMatrixCodeplug.CallerAlias,
                ExtendedFields = importedMatrixCodeplug.ExtendedFields
            };
            var JPPCRWriteJobUpdateData = jpppcrWriteJobUpdateData;
            jpData.WriteJobUpdateData = JPPCRWriteJobUpdateData;
            // The last-programmed date is carried over from the old codeplug before that codeplug
            // is replaced.
            importedMatrixCodeplug.LastProgrammedDate = jpData.Codeplug.LastProgrammedDate;
            jpData.Configuration = importCodePlugResult.ConfigColumn;
            jpData.Radio = importCodePlugResult.EMRadio.Key;
            jpData.Codeplug = importedMatrixCodeplug;
            return result;
        }

        public override void PopulateCruncherDataWithTTSVoiceAnnouncementsAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
        }
    }
}
