/*
 * Checks whether a radio may be restored from a historical job, then prepares the job's codeplug
 * for that restore. ValidateRestore_PreSchedule rejects anything but a single Mode2 job and passes
 * the rest of the checks to CheckIfRestorableFromAndTo, which compares the radio's state with the
 * job's data. FixIncorrectData_OfHistoricalCodeplug reloads the codeplug from the server and
 * checks that it is still in sync. It repairs language-pack data inside the historical x.pba
 * bytes, parses those bytes into a radio, writes the result into the codeplug and uploads it. The
 * private helpers split the combined x.pba bytes into a PbaObject and device-info bytes. Virtual
 * members let radio-specific subclasses add their own validation and repair.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.Versioning;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using TalvinorLanguagePackInfo = Pritatro.Common.Communication.Pba.PcrLanguagePackInfo;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Radio-specific service base class.  The deriving class instance represents a particular radio. 
    /// </summary>
    internal abstract class RadioDetailService : ServiceBase, IRadioDetailService
    {
        protected RadioDetailService(IServerAccessor serverAccessor, IValidationServiceBase validateService)
            : base(serverAccessor, validateService)
        { }
        /// <summary>
        /// Runs its checks in order and stops at the first failure, setting error to that failure's
        /// resource text; for example, selecting two jobs fails on the count before the job's mode
        /// is looked at.
        /// </summary>
        public virtual bool ValidateRestore_PreSchedule(IList<HistoricalJob> selectedItems, RadioBase device, RadioDetails radioDetail, out string error)
        {
            if (selectedItems.Count != 1)
            {
                error = Resources.A_Job_Must_Selected_Perform_Restore;
                return false;
            }

            // WorkMode_AreEqual pairs Mode2 only with MatrixMode, so only a MatrixMode job gets
            // past this check.
            if (!WorkMode_AreEqual(selectedItems[0].RawData.WorkMode, ModeIdentifier.Mode2))
            {
                error = Resources.NotAllowRestoreAJobInWrongMode;
                return false;
            }

            bool result = false;
            // On success, error is the empty string set by CheckIfRestorableFromAndTo; otherwise
            // it holds that method's message.
            result = CheckIfRestorableFromAndTo(selectedItems[0], device, out error);
            return result;
        }

        /// <summary>
        /// Hook for validating the PAC special feature when the user wants to restore or update the codeplug; the default implementation does nothing.
        /// </summary>
        /// <param name="radio">existing radio wich have a current codeplug and a new codeplug (from database).</param>
        /// <param name="historical_PbaObject">PbaObject in hitorical codeplug. It may contains no pba features; or the restorable current radio state information; or the pba features on other radio.</param>
        /// <param name="current_PbaObject">PbaObject in current radio, It may contains various pba features;But must be the same with the latest pba features from the server</param>
        public virtual void PacSpecial_Validate_AllowRestore(Radio radio, PbaObject historical_PbaObject, DeviceInfo historical_DeviceInfo, PbaObject current_PbaObject)
        {

        }

        /// <summary>
        /// The codeplug that gets changed and returned is the fresh copy fetched by Uuid, not the
        /// restoreJob_Codeplug argument, whose Timestamp is only compared. The out flag is set by
        /// the parse step, or directly on the TELTERACodeplug shortcut.
        /// </summary>
        public Codeplug FixIncorrectData_OfHistoricalCodeplug(Codeplug restoreJob_Codeplug, List<ValidatedField> validateEntitySet, byte[] historical_xPbaBytes, out bool restoreJob_PbaCanNotBeDirectlyModified)
        {
            Codeplug serverCodePlug = ServerAccessor.GetCodeplug(restoreJob_Codeplug.Uuid);

            // A TELTERACodeplug is returned as-is: no timestamp check, no language-pack repair, no
            // parse and no upload, and the package counts as directly modifiable.
            if (serverCodePlug is TELTERACodeplug)
            {
                restoreJob_PbaCanNotBeDirectlyModified = false;
                return serverCodePlug;
            }
            // A null codeplug is not a TELTERACodeplug, so it reaches this check and is reported as a
            // parsing error rather than failing later on a null reference.
            if (serverCodePlug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugParsingError);
            }
            // When CompareTimeStamp returns false for the job's timestamp and the server's, the
            // restore stops with CodeplugNotInSync before any data is touched.
            if (!CommonBase.Utility.Utility.CompareTimeStamp(restoreJob_Codeplug.Timestamp, serverCodePlug.Timestamp))
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugNotInSync);
            }

            // append validation object.
            CommonBase.Utility.Utility.AppendValidatedField(validateEntitySet, serverCodePlug);
            // Template and Configuration are cleared on the server copy before it is filled from
            // the parsed radio and uploaded.
            serverCodePlug.Template = null;
            serverCodePlug.Configuration = null;

            // Passed by ref because the helper may swap in re-encoded bytes, so the parse below
            // has to read the repaired package, not the original one.
            FixLPInfoForPBAObject(serverCodePlug, ref historical_xPbaBytes);
            Radio radio_fromPBA = ParseRadio_FromPBA(historical_xPbaBytes, out var archiveFilePath, out restoreJob_PbaCanNotBeDirectlyModified);
            UpdateRestoreJobzCodeplug(serverCodePlug, radio_fromPBA);
            // Overwrites any earlier flags with the EEPROM flag alone instead of OR-ing it in.
            serverCodePlug.ChangeIndicator = (int)ChangeRadioIndicatorFlags.EEPROM;
            // Only the codeplug and the validation set reach the server call; the archive path and
            // the parsed radio are accepted but not forwarded.
            UploadFileContentToServer(archiveFilePath, serverCodePlug, radio_fromPBA, validateEntitySet);
            return serverCodePlug;
        }
        /// <summary>
        /// Acts only on a MatrixCodeplug. The codeplug's own language settings win when the package
        /// has no LanguagePackData at all. Otherwise the package's preserved infos are used if they
        /// differ. If neither holds, the bytes are left unchanged.
        /// </summary>
        private void FixLPInfoForPBAObject(Codeplug historical_Codeplug, ref byte[] historical_xPbaBytes)
        {
            if (historical_Codeplug is MatrixCodeplug)
            {

                MatrixCodeplug matrixCodeplug = historical_Codeplug as MatrixCodeplug;
                // Because of short-circuit evaluation, the package is decoded here only when the
                // codeplug has language settings. If this test fails, the else branch decodes the
                // bytes again, so pbaObject is always reassigned before use.
                if (CodeplugHasLPInfos(matrixCodeplug, out List<LanguageSettingDesc> languageSetting) &&
                    PbaObjectHasNoLPInfos(historical_xPbaBytes, out PbaObject pbaObject, out byte[] Bytes_DeviceInfo))
                {
                    #region Generate pbaObject based one cps tables

                    LanguagePackData languagePackData = new LanguagePackData();
                    foreach (LanguageSettingDesc singleLanguageSetting in languageSetting)
                    {
                        TalvinorLanguagePackInfo languagePackInfo = CommonUtility.LPVAUtitity.Convert_LanguageSettingDesc_to_TALVINORLanguagePackInfo(singleLanguageSetting);
                        languagePackData.LanguagePacks.Add(languagePackInfo);
                    }
                    // Each LanguageSettingDesc becomes one language pack, in list order, filling
                    // the LanguagePackData that was null.
                    pbaObject.LanguagePackData = languagePackData;
                    #endregion

                    // Warning: Here, I will get NEW bytes of x.pba.
                    historical_xPbaBytes = Pritatro.Common.CombineTools.CombineTool.Encode(pbaObject.SerializeToBytes(), Bytes_DeviceInfo);
                }
                else if (PbaPreservedLPInfoItself(historical_xPbaBytes, out pbaObject, out Bytes_DeviceInfo))
                {
                    #region Generate pbaObject based one pba file itself.
                    // Adopts the preserved pack list object itself as the active language-pack
                    // data.
                    pbaObject.LanguagePackData = pbaObject.PreservedLanguagePackInfos;
                    #endregion

                    // Warning: Here, I will get NEW bytes of x.pba.
                    historical_xPbaBytes = Pritatro.Common.CombineTools.CombineTool.Encode(pbaObject.SerializeToBytes(), Bytes_DeviceInfo);
                }
            }
        }

        /// <summary>
        /// Decode yields the serialized PbaObject at index 0 and the device-info bytes at index 1.
        /// Returns true only when the preserved packs are non-empty and the active data is null or
        /// has a different pack count. For example, 3 preserved against 2 active logs a warning and
        /// returns true, while 3 against 3 returns false even if the packs differ.
        /// </summary>
        private bool PbaPreservedLPInfoItself(byte[] historical_xPbaBytes, out PbaObject pbaObject, out byte[] Bytes_DeviceInfo)
        {
            List<byte[]> decoded = Pritatro.Common.CombineTools.CombineTool.Decode(historical_xPbaBytes);
            byte[] PbaBytes = decoded[0];
            Bytes_DeviceInfo = decoded[1];
            pbaObject = PbaObject.DeserializeFromBytes(PbaBytes, false);

            if (pbaObject.PreservedLanguagePackInfos != null && pbaObject.PreservedLanguagePackInfos.LanguagePacks.Any())
            {
                if (pbaObject.LanguagePackData == null)
                    return true;

                if (pbaObject.LanguagePackData.LanguagePacks.Count != pbaObject.PreservedLanguagePackInfos.LanguagePacks.Count)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).EventWarning("PbaObject.PreservedLanguagePackInfo is different with PbaObject.LanguagePackData");
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns true only when LanguagePackData is null; an object with an empty pack list
        /// counts as having language-pack info.
        /// </summary>
        private bool PbaObjectHasNoLPInfos(byte[] historical_xPbaBytes, out PbaObject pbaObject, out byte[] Bytes_DeviceInfo)
        {
            List<byte[]> decoded = Pritatro.Common.CombineTools.CombineTool.Decode(historical_xPbaBytes);
            byte[] PbaBytes = decoded[0];
            Bytes_DeviceInfo = decoded[1];

            pbaObject = PbaObject.DeserializeFromBytes(PbaBytes, false);
            if (pbaObject.LanguagePackData == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// On false the out list is a new empty list, never null. Missing JSON, JSON that
        /// deserializes to null and an empty array all give false.
        /// </summary>
        private bool CodeplugHasLPInfos(MatrixCodeplug matrixCodeplug, out List<LanguageSettingDesc> languageSetting)
        {
            if (!string.IsNullOrEmpty(matrixCodeplug.LanguageSetting))
            {
                languageSetting = Pritatro.CommonCPS.Common.CommonUtility.ObjectSerializeUtility.JsonToObject<List<LanguageSettingDesc>>(matrixCodeplug.LanguageSetting);
                if (languageSetting != null && languageSetting.Any())
                {
                    return true;
                }
            }
            languageSetting = new List<LanguageSettingDesc>();
            return false;
        }

        /// <summary>
        /// Any exception thrown while reading the job or device, such as a null RawData, is caught
        /// and reported as the general fault message instead of being thrown.
        /// </summary>
        internal bool CheckIfRestorableFromAndTo(HistoricalJob selJob, RadioBase device, out string error)
        {
            try
            {
                error = string.Empty;

                UIJobStatus? currentJobStatus = device.UIJobStatus;
                if (currentJobStatus == null)
                {
                    error = Resources.RMC_GeneralFaultException;
                    return false;
                }
                // The radio may be restored only while its own status is one of these three. Any
                // other status means it is busy with a job.
                if (currentJobStatus != UIJobStatus.OK
                    && currentJobStatus != UIJobStatus.JobDetailsAvailable
                    && currentJobStatus != UIJobStatus.Error)
                {
                    error = Resources.Radio_With_Job_Running_Can_Not_Be_Restored;
                    return false;
                }
                else if ((device.ChangeIndicator & (int)ChangeRadioIndicatorFlags.FLASHCODE_CHANGED) != 0
                      || (device.ChangeIndicator & (int)ChangeRadioIndicatorFlags.EEPROM_TO_FLASHCODE) != 0)
                {
                    error = Resources.RMC_RestoreFailOnFlashCodeChange;
                    return false;
                }
                else if (selJob.RawData.Radio.CurrentCodeplug.FileUuid == null)
                {
                    error = Resources.RestoreJob_CrntCPHasNoXPBA;
                    return false;
                }
                else if (selJob.JobStatus != UIJobStatus.OK)
                {
                    error = Resources.Must_Restore_A_Perform_Completed_Job;
                    return false;
                }
                else if (selJob.RawData.Codeplug.ChangeIndicator.HasValue && selJob.RawData.Codeplug.ChangeIndicator != 0)
                {
                    error = Resources.Must_Restore_A_Completed_Job_Wi_RadioNoChangeIndicator;
                    return false;
                }
                else if (selJob.RawData.Codeplug.FileUuid == null)
                {
                    error = Resources.Restore_HistoryJobShallHasPbaObject;
                    return false;
                }
                // Checked after the chain above, so a model mismatch is reported only when every
                // earlier check has passed.
                if (selJob.RawData.Radio.ModelNumber != device.ModelNumber)
                {
                    error = Resources.Restore_ModelNumberShallBeTheSame;
                    return false;
                }
                return true;
            }
            catch
            {
                error = Resources.RMC_GeneralFaultException;
                return false;
            }
        }

        /// <summary>
        /// Empty by default; a subclass can override it to repair language-pack data, and
        /// validateEntitySet is passed by ref so an override may replace the list.
        /// </summary>
        protected virtual void FixIncorrectData_LPPackage(Codeplug codeplug, Configuration configuration, ref List<ValidatedField> validateEntitySet)
        {
        }

        /// <summary>  
        /// default implementation just do nothing.
        /// but different radio and project may has different VA scheme; so we are so simple to provide this delegate call.
        /// </summary>     
        protected virtual void FixIncorrectData_VAPackage(Codeplug codeplug, Configuration configuration, ref List<ValidatedField> validateEntitySet)
        {
        }
        /// <summary>
        /// The parsed integer configuration items are thrown away; the constant true and
        /// empty-string arguments are always passed to ParsePBA.
        /// </summary>
        protected Radio ParseRadio_FromPBA(byte[] pbaData, out string ArchiveFilePath, out bool restoreJob_PbaCanNotBeDirectlyModified)
        {
            Dictionary<int, int> intConfigItems;
            return RadioFeatureOperationFactory.GetInstance().ParsePBA(pbaData, out intConfigItems, out ArchiveFilePath, out restoreJob_PbaCanNotBeDirectlyModified, true, "");
        }

        /// <summary>
        /// Only two pairs match: MatrixMode with Mode2 and PortableMode with Mode0. Every other
        /// pairing, such as MatrixMode with Mode0, returns false.
        /// </summary>
        protected bool WorkMode_AreEqual(WorkMode workMode, ModeIdentifier modeIdentifier)
        {
            if ((workMode == WorkMode.MatrixMode && modeIdentifier == ModeIdentifier.Mode2) ||
                (workMode == WorkMode.PortableMode && modeIdentifier == ModeIdentifier.Mode0))
            {
                return true;
            }
            return false;
        }
        private void UploadFileContentToServer(string ArchiveFilePath, Codeplug Historical_Codeplug, Radio localRadio, List<ValidatedField> validateEntitySet)
        {
            RadioFeatureOperationFactory.GetInstance().UploadPackageFileContentToServer(Historical_Codeplug, validateEntitySet);
        }

        /// <summary>
        /// Lets the shared factory fill the historical codeplug from the radio parsed out of the
        /// x.pba bytes.
        /// </summary>
        private void UpdateRestoreJobzCodeplug(Codeplug historical_Codeplug, Radio radio_fromPBA)
        {
            RadioFeatureOperationFactory.GetInstance().UpdateRestoreJobzCodeplug(historical_Codeplug, radio_fromPBA);
        }
    }
}
