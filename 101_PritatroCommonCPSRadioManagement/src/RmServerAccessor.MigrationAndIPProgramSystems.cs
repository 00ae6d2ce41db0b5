/*
 * Forwards migration, IP program system, DMR3 system and SAC record and site requests to the
 * RMServer proxy, one public method per server call, passing the arguments through unchanged and
 * returning the server's result as is. Each method follows the same pattern: the call runs inside
 * try/catch, and any exception is logged under a "Method:..." tag, then handed to
 * CommonExceptionHelper.ConvertExceptiontAndThrow. If that helper returns, the method throws a
 * LegacyCommonException built from CommonErrorCode.ListMigrationTemplateFailed, the class's
 * genericErrorMessage and the original exception. None of these methods calls another, so the
 * order of migration steps is left to callers and the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.ServiceModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using IPProgramSystem = Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// RM server access layer
    /// </summary>
    public partial class RmServerAccessor : IServerAccessor
    {
        #region Migration

        /// <summary>
        /// Returns the server's template list exactly as received; nothing is filtered or cached
        /// here, so each call is a fresh round trip.
        /// </summary>
        public List<MigrationTemplateInfo> ListMigrationTemplateList()
        {
            try
            {
                // Any exception thrown while making this call, whether from the proxy or the
                // channel, is caught below.
                return this.RMServer.ListMigrationTemplateList();
            }
            catch (Exception se)
            {
                // The tag string is the only thing in the log that names the operation, because
                // the error code thrown below is the same in every method of this class.
                Logger.Log("Method:ListMigrationTemplateList", se);
                // The helper is called before the fallback throw, so any exception it chooses to
                // rethrow reaches the caller ahead of the generic wrapper.
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                // Runs only if the helper returns. A value-returning method cannot end a catch
                // block without return or throw, so this line also ends the method on that path.
                // The original exception is kept as the inner exception.
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// The list is forwarded without a null or empty check, so how an empty or null list is
        /// treated depends on the server.
        /// </summary>
        public void SaveMigrationTemplateSelctions(List<Guid> abandonedTemplateUuidList)
        {
            try
            {
                // The public method name and the server operation name differ; the call goes to
                // SaveMigrationTemplateSelections on the proxy.
                this.RMServer.SaveMigrationTemplateSelections(abandonedTemplateUuidList);
            }
            catch (Exception se)
            {
                Logger.Log("Method:SaveMigrationTemplateSelections", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// The template the server returns comes back to the caller without any change.
        /// </summary>
        public Template MigrateTemplate(MigrateTemplateParameter parameter)
        {
            try
            {
                return this.RMServer.MigrateTemplate(parameter);
            }
            catch (Exception se)
            {
                Logger.Log("Method:MigrateTemplate", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Builds the parameter object from the loose arguments, which lets callers omit
        /// applyToCurrentCP. When omitted, it is false.
        /// </summary>
        public Radio MigrateTemplateDataToRadio(Guid batchJobContainerUuid, Guid radioUuid, Guid templateUuid, String batchOpJobName, bool applyToCurrentCP = false)
        {
            try
            {
                // The constructor sits inside the try, so an exception it throws is logged and
                // wrapped the same way as a server failure. The five values are bundled in
                // declaration order.
                var parameter = new MigrateTemplateDataToRadioParameter(batchJobContainerUuid, radioUuid, templateUuid, batchOpJobName, applyToCurrentCP);

                return this.RMServer.MigrateTemplateDataToRadio(parameter);
            }
            catch (Exception se)
            {
                Logger.Log("Method:MigrateTemplateDataToRadio", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Returns a MigrationStatus from the server. The method makes no state change of its own
        /// on the client side.
        /// </summary>
        public MigrationStatus MigrateTemplateAndApplyTemplateDone()
        {
            try
            {
                return this.RMServer.MigrateTemplateAndApplyTemplateDone();
            }
            catch (Exception se)
            {
                Logger.Log("Method:MigrateTemplateAndApplyTemplateDone", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Returns the server's int unchanged. Nothing here checks it for sign or range.
        /// </summary>
        public int ScheduleMigrationJob()
        {
            try
            {
                return this.RMServer.ScheduleMigrationJob();
            }
            catch (Exception se)
            {
                Logger.Log("Method:ScheduleMigrationJob", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Passes rmVersion through as given. A null or empty string reaches the server unchecked.
        /// </summary>
        public void TurnOffMigration(string rmVersion)
        {
            try
            {
                this.RMServer.TurnOffMigration(rmVersion);
            }
            catch (Exception se)
            {
                Logger.Log("Method:TurnOffMigration", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// The server performs the transfer. This method reports success only by returning without
        /// an exception.
        /// </summary>
        public void TransferArchiveFileById(Guid achiveUuid)
        {
            try
            {
                this.RMServer.TransferArchiveFileById(achiveUuid);
            }
            catch (Exception se)
            {
                Logger.Log("Method:TransferArchiveFileById", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Each call fetches a new report from the server. Callers that poll for progress must call
        /// it repeatedly, because no report is kept here.
        /// </summary>
        public ClearDataProgressReport GetClearDataProgressReport()
        {
            try
            {
                return this.RMServer.GetClearDataProgressReport();
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetClearDataProgressReport", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Void wrapper: success means no exception; failure goes through the shared log, convert
        /// and wrap path.
        /// </summary>
        public void ClearLegacyData()
        {
            try
            {
                this.RMServer.ClearLegacyData();
            }
            catch (Exception se)
            {
                Logger.Log("Method:ClearLegacyData", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// The serial number is forwarded as a string with no format or null check.
        /// </summary>
        public void SwapRadioWorkingCodeplug(String serialNumber)
        {
            try
            {
                this.RMServer.SwapRadioWorkingCodeplug(serialNumber);
            }
            catch (Exception se)
            {
                Logger.Log("Method:SwapRadioWorkingCodeplug", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Sends the caller's status object to the server. No validation is done here.
        /// </summary>
        public void UpdateMigrationStatus(MigrationStatus status)
        {
            try
            {
                this.RMServer.UpdateMigrationStatus(status);
            }
            catch (Exception se)
            {
                Logger.Log("Method:UpdateMigrationStatus", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Returns the server's estimate object unchanged.
        /// </summary>
        public MigrationEstimatedData CalculateMigrationTimeAndSize()
        {
            try
            {
                return this.RMServer.CalculateMigrationTimeAndSize();
            }
            catch (Exception se)
            {
                Logger.Log("Method:CalculateMigrationTimeAndSize", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Returns the MigrationStatus the server reports after the abort request.
        /// </summary>
        public MigrationStatus AbortMigration()
        {
            try
            {
                return this.RMServer.AbortMigration();
            }
            catch (Exception se)
            {
                Logger.Log("Method:AbortMigration", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Hands the caller's job parameter straight to the server's T-mode to C-mode conversion
        /// and returns its result object.
        /// </summary>
        public RadioConvertionResult ConvertRadioFromTModeToCMode(RadioConvertionOpJobParameter parameter)
        {
            try
            {
                return this.RMServer.ConvertRadioFromTModeToCMode(parameter);
            }
            catch (Exception se)
            {
                Logger.Log("Method:ConvertRadioFromTModeToCMode", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Forwards the import job parameter and returns the configuration summary the server
        /// produces.
        /// </summary>
        public ConfigurationViewSummary ImportCFGFromTemplate(ImportCFGFromTemplateOpJobParameter parameter)
        {
            try
            {
                return this.RMServer.ImportCFGFromTemplate(parameter);
            }
            catch (Exception se)
            {
                Logger.Log("Method:ImportCFGFromTemplate", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Get Convert File Info
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public ConvertTRadioInfo GetConvertTRadioFileInfo(RadioConversionRelationshipParameter parameter)
        {
            try
            {
                // The parameter object is passed through as is; the method adds only the shared
                // error handling.
                return this.RMServer.GetConvertTRadioFileInfo(parameter);
            }
            catch (Exception se)
            {
                // The log tag here differs from the method name, so searching logs by this
                // method's exact name will not find these entries.
                Logger.Log("Method:GetConvertTRadioFilesInfo", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Counterpart of ConvertRadioFromTModeToCMode for the opposite direction. It has its own
        /// parameter and result types but the same wrapper pattern.
        /// </summary>
        public ConvertRadioFromCModeToTModeResult ConvertRadioFromCModeToTMode(ConvertRadioFromCModeToTModeOpJobParameter parameter)
        {
            try
            {
                return this.RMServer.ConvertRadioFromCModeToTMode(parameter);
            }
            catch (Exception se)
            {
                // This tag text is the same one used by ConvertRadioFromTModeToCMode, so log
                // entries from the two conversions share a label.
                Logger.Log("Method:ConvertRadioFromTModeToCMode", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        #endregion


        #region IPProgramSystem Service

        /// <summary>
        /// Load all IPprogramsystem
        /// </summary>
        /// <returns></returns>
        public IList<IPProgramSystem> ListAllIPProgramSystems()
        {
            // Fetches every system in one call with no paging. Callers that need pages use
            // ListIPProgramSystems instead.
            try
            {
                return this.RMServer.ListAllIPProgramSystems();
            }
            catch (Exception se)
            {
                Logger.Log("Method:ListIPProgramSystems", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// startIndex and length go to the server unchecked, so zero, negative or out-of-range
        /// values produce whatever the server returns for them.
        /// </summary>
        public IList<IPProgramSystem> ListIPProgramSystems(int startIndex, int length)
        {
            try
            {
                return this.RMServer.ListIPProgramSystems(startIndex, length);
            }
            catch (Exception se)
            {
                Logger.Log("Method:ListIPProgramSystems", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Looks up one system by its Guid. How a missing Guid is reported, whether by a null
        /// result or an exception, is up to the server.
        /// </summary>
        public IPProgramSystem GetIPProgramSystem(Guid sysUuid)
        {
            try
            {
                return this.RMServer.GetIPProgramSystem(sysUuid);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetIPProgramSystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Looks up a system by alias instead of by Guid. The alias string is passed through
        /// without trimming or case changes.
        /// </summary>
        public IPProgramSystem GetIPProgramSystemByAlias(string sysAlias)
        {
            try
            {
                return this.RMServer.GetIPProgramSystemByAlias(sysAlias);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetIPProgramSystemByAlias", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Returns the server's total count. A caller can pair it with ListIPProgramSystems to work
        /// out how many pages to request.
        /// </summary>
        public int GetIPProgramSystemsCount()
        {
            try
            {
                return this.RMServer.GetIPProgramSystemsCount();
            }
            catch (Exception se)
            {
                // The log tag names GetIPProgramSystem rather than this method, so the two
                // operations share a label in the log.
                Logger.Log("Method:GetIPProgramSystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Add new IPprogramsystem
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public IPProgramSystem AddIPProgramSystem(IPProgramSystem sys)
        {
            try
            {
                // Returns the server's copy of the added system, not the argument, so callers
                // should use the returned object afterwards.
                return this.RMServer.AddIPProgramSystem(sys);
            }
            catch (Exception se)
            {
                Logger.Log("Method:AddIPProgramSystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Update existing IPprogramsystem
        /// </summary>
        /// <param name="sys"></param>
        public void UpdateIPProgramSystem(IPProgramSystem sys)
        {
            try
            {
                // No result is returned. Callers that need the stored state must fetch it again,
                // for example with GetIPProgramSystem.
                this.RMServer.UpdateIPProgramSystem(sys);
            }
            catch (Exception se)
            {
                Logger.Log("Method:UpdateIPProgramSystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// The batch job container Guid and the system are forwarded together. The bool result
        /// comes from the server unchanged.
        /// </summary>
        public bool DeleteIPProgramSystem(Guid batchJobContainerUuid, IPProgramSystem sys)
        {
            try
            {
                return this.RMServer.DeleteIPProgramSystem(batchJobContainerUuid, sys);
            }
            catch (Exception se)
            {
                Logger.Log("Method:DeleteIPProgramSystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage,
                    se);
            }
        }

        /// <summary>
        /// Calls the server operation ApplyIPProgramSystemToRadio, whose name differs from this
        /// method's. It returns the server's pair of radio summary and system without unpacking it.
        /// </summary>
        public KeyValuePair<RadioSummaryDTO, IPProgramSystem> ApplyIPProgramSystem(Guid batchOpGuid, Guid sysUuid,
            RadioInfoForApplyIPProgramSystem radioInfo, ValidateEntitySet validateSet)
        {
            try
            {
                return this.RMServer.ApplyIPProgramSystemToRadio(batchOpGuid, sysUuid, radioInfo, validateSet);
            }
            catch (Exception se)
            {
                // This log tag names a different operation from the method it sits in.
                Logger.Log("Method:ApplyConfiguration", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// changedField is typed object and sent with fieldType without any type check here, so
        /// matching the value to the field type is left to the server. The edited system comes back
        /// as the result.
        /// </summary>
        public IPProgramSystem EditIPProgramSystem(Guid keyUuid, object changedField,
            IPProgramSystemFieldType fieldType, ValidateEntitySet set)
        {
            try
            {
                // keyUuid, the changed value, the field type and the validation set are passed in
                // the same order as the public signature.
                return this.RMServer.EditIPProgramSystem(keyUuid, changedField, fieldType, set);
            }
            catch (Exception se)
            {
                Logger.Log("Method:EditIPProgramSystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }


        /// <summary>
        /// Load IPprogramsystem by validation
        /// </summary>
        /// <param name="radioUUIDList"></param>
        /// <returns></returns>
        public IList<IPProgramSystem> ListMatchedIPProgramSystems(List<Guid> radioUUIDList, int startIndex,
            int pageSize)
        {
            // Forwards the radio Guid list with paging values. The list is neither copied nor
            // checked for null or duplicates before it is sent.
            try
            {
                return this.RMServer.ListMatchedIPProgramSystems(radioUUIDList, startIndex, pageSize);
            }
            catch (Exception se)
            {
                Logger.Log("Method:ListMatchedIPProgramSystems", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Count companion to ListMatchedIPProgramSystems. It takes the same radio list but no
        /// paging arguments.
        /// </summary>
        public int GetMatchedIPProgramSystemCount(List<Guid> radioUUIDList)
        {
            try
            {
                return this.RMServer.GetMatchedIPProgramSystemCount(radioUUIDList);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetMatchedIPProgramSystemCount", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }
        #endregion IPProgramSystem Service

        #region DMR3 System Service

        /// <summary>
        /// Unlike the other methods, this one reaches the proxy without the this qualifier. The
        /// call and its error handling are the same.
        /// </summary>
        public List<DMR3System> GetAllDMR3Systems()
        {
            try
            {
                return RMServer.GetAllDMR3Systems();
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetAllDMR3Systems", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed, this.genericErrorMessage, se);
            }
        }

        #endregion

        #region SAC Records services
        /// <summary>
        /// Returns the total SAC record count for one system, for use with the paged
        /// GetALLSACRecords.
        /// </summary>
        public int GetALLSACRecordsCount(Guid systemUUID)
        {
            try
            {
                return this.RMServer.GetALLSACRecordsCount(systemUUID);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetALLSACRecordsCount", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Paged fetch scoped to one system. startIndex and length reach the server unchecked.
        /// </summary>
        public List<SACRecordSummary> GetALLSACRecords(Guid systemUUID, int startIndex, int length)
        {
            try
            {
                return this.RMServer.GetALLSACRecords(systemUUID, startIndex, length);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetALLSACRecords", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }
        /// <summary>
        /// Filters by system and serial number on the server side. No filtering is done locally.
        /// </summary>
        public List<SACRecordSummary> GetALLSACRecordsBySerial(Guid systemUUID, string serialNumber)
        {
            try
            {
                return this.RMServer.GetALLSACRecordsBySerial(systemUUID, serialNumber);
            }
            catch (Exception se)
            {
                // This log tag is the same as the one in GetALLSACRecords, so failures of the two
                // methods look alike in the log.
                Logger.Log("Method:GetALLSACRecords", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Unlike GetALLSACRecordsBySerial, this call takes no system Guid, so the server's search
        /// is not limited to one system here.
        /// </summary>
        public List<SACRecordSummary> GetSACRecordsBySerial(string radioSerial)
        {
            try
            {
                return this.RMServer.GetSACRecordsBySerial(radioSerial);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetSACRecordsBySerial", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// The int device ID is passed as given. Zero or negative values are not rejected here.
        /// </summary>
        public List<SACRecordSummary> GetSACRecordsByDeviceID(Guid systemUUID, int deviceID)
        {
            try
            {
                return this.RMServer.GetSACRecordsByDeviceID(systemUUID, deviceID);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetSACRecordsByDeviceID", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }
        #endregion SAC Records

        #region SAC Sites

        /// <summary>
        /// Returns every SAC site selection for the system in a single list.
        /// </summary>
        public List<SACSiteSelection> GetAllSACSiteSelection(Guid systemUUID)
        {
            try
            {
                return this.RMServer.GetAllSACSiteSelection(systemUUID);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetAllSACSiteSelection", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Looks up one selection using both the system Guid and the selection Guid.
        /// </summary>
        public SACSiteSelection GetSACSiteSelection(Guid systemUUID, Guid siteSelUuid)
        {
            try
            {
                return this.RMServer.GetSACSiteSelection(systemUUID, siteSelUuid);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetSACSiteSelection", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Returns the DMR3 sites the server lists for the given system.
        /// </summary>
        public List<DMR3Site> GetDMR3SitesBySystem(Guid systemUUID)
        {
            try
            {
                return this.RMServer.GetDMR3SitesBySystem(systemUUID);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetDMR3SitesBySystem", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }

        /// <summary>
        /// Takes a SAC site selection Guid, not a system Guid, and returns the DMR3 sites in that
        /// selection.
        /// </summary>
        public List<DMR3Site> GetSelDMR3Sites(Guid sacSiteSelUuid)
        {
            try
            {
                return this.RMServer.GetSelDMR3Sites(sacSiteSelUuid);
            }
            catch (Exception se)
            {
                Logger.Log("Method:GetSelDMR3Sites", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }
        #endregion SAC Sites
        /// <summary>
        /// Sits outside the SAC regions but uses the same wrapper pattern. The bool result is the
        /// server's, and the batch job container Guid is forwarded with the record.
        /// </summary>
        public bool DeleteSACRecord(Guid batchJobContainerUuid, SACRecordSummary sacRecord)
        {
            try
            {
                return this.RMServer.DeleteSACRecord(batchJobContainerUuid, sacRecord);
            }
            catch (Exception se)
            {
                Logger.Log("Method:DeleteSACRecord", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }
        /// <summary>
        /// Takes a full SACRecord and returns a SACRecordSummary, so the caller receives the
        /// server's summary rather than the record it sent.
        /// </summary>
        public SACRecordSummary AddSACRecord(SACRecord modifySAC)
        {
            try
            {
                return this.RMServer.AddSACRecord(modifySAC);
            }
            catch (Exception se)
            {
                // As in every method of this class, an exception the helper does not rethrow is
                // wrapped with CommonErrorCode.ListMigrationTemplateFailed, whatever the operation
                // was.
                Logger.Log("Method:AddSACRecord", se);
                CommonExceptionHelper.ConvertExceptiontAndThrow(se);
                throw new LegacyCommonException(CommonErrorCode.ListMigrationTemplateFailed,
                    this.genericErrorMessage, se);
            }
        }
    }
}
