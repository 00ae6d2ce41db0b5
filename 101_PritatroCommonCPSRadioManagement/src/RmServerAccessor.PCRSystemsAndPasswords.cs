/*
 * Forwards client requests to the RM server through the class's RMServer member and turns any
 * failure into a LegacyCommonException. Except EnableFeature_Radio, which always throws
 * NotSupportedException, each method sends its arguments to a single RMServer call and returns
 * that call's result unchanged. CopySet and DeleteTELTERAPassword first build the argument object
 * the server call takes. Every catch block follows one order: log the exception under a "Method:"
 * label (the four LSA session methods skip this step), pass it to
 * CommonExceptionHelper.ConvertExceptiontAndThrow, and, if that returns, throw a
 * LegacyCommonException holding ClientInternalErrorCode, genericErrorMessage and the original
 * exception. No method keeps state of its own between calls.
 */
using SystemInfo = Pritatro.CommonCPS.Server.EntityModel.SystemInventoryModel.SystemInfo;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Class for wrapping wcf connection with the server
    /// </summary>
    public partial class RmServerAccessor:IServerAccessor
    {
        /// <summary>
        /// Error code placed on every LegacyCommonException thrown from the catch blocks here.
        /// Because all these methods share it, the code alone does not tell a caller which server
        /// call failed; the inner exception and the log label carry that.
        /// </summary>
        private const CommonErrorCode ClientInternalErrorCode = (CommonErrorCode)2090;

        #region IServerAccessor Members

        /// <summary>
        /// Asks the server to save a copy of the set rooted at setUuid under newSetName, packing
        /// every argument into one SaveAsArgs so that RMServer.SaveSetAs takes a single object.
        /// forceCopyTypes defaults to null and reaches the server as a null SharableSetTypes.
        /// </summary>
        public SaveAsResult CopySet(Guid setUuid, CopySetOptions option, IList<KeyValuePair<ProductFamily, int>> maxNumberList,
            BLEditSaveDataArg saveData, bool isNeedSync, RecordSummary currentConfig, string newSetName, HashSet<string> forceCopyTypes = null)
        {
            
            try
            {
                // The initializer takes only fields copied straight from parameters; the two
                // fields that depend on currentConfig are filled in after it.
                var saveAsArgs = new SaveAsArgs()
                {
                    TopSetUuid = setUuid,
                    Option = option,
                    NewSetName = newSetName,
                    MaxSetCountList = maxNumberList,
                    SaveData = saveData,
                    IsNeedToSyncData = isNeedSync,
                    SharableSetTypes = forceCopyTypes
                };
                // Both checks are needed: a null currentConfig would throw on reading UUID, and an
                // empty UUID would make the Guid constructor throw. When either holds,
                // CurrentConfigGuid is not set here, but the summary is still attached below.
                if (currentConfig != null && !String.IsNullOrEmpty(currentConfig.UUID))
                {
                    // The Guid string constructor throws FormatException on text that is not a
                    // GUID. That exception lands in the catch below and is wrapped like a server
                    // failure, so a UUID of "abc" is logged under Method:CopySet rather than
                    // reported as a bad argument.
                    saveAsArgs.CurrentConfigGuid = new Guid(currentConfig.UUID);
                    // Changes the caller's RecordSummary in place before the server is contacted,
                    // and only when a UUID is present. The change remains on the caller's object
                    // even if SaveSetAs fails afterwards.
                    currentConfig.RecordType = "Configs";
                }
                // Set outside the if, so the summary is sent even when its UUID is empty, and null
                // is sent when no current configuration was given.
                saveAsArgs.CurrentConfigurationSummary = currentConfig;
                return RMServer.SaveSetAs(saveAsArgs);
            }
            catch (Exception ex)
            {
                // Logging comes before conversion, so the original exception is recorded even if
                // the helper throws a different one.
                Logger.Log("Method:CopySet", ex);
                // The helper gets the first chance to throw its own exception type for ex.
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                // Reached only when the helper returns without throwing. In methods that return a
                // value, this throw also means no path reaches the end of the method without
                // returning.
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// setName and maxNumber are not checked here; the server's list is returned exactly as
        /// received.
        /// </summary>
        public IList<ConfigurationViewSummary> GetConfigurationsSetsNumberReachMax(string setName, int maxNumber)
        {
            try
            {
                return RMServer.ListConfigurationsSetsNumberReachMax(setName, maxNumber);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetConfigurationsSetsNumberReachMax", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// A void call, so success shows only as the absence of an exception.
        /// </summary>
        public void ForceToSyncRadioData(Guid RadioUuid)
        {
            try
            {
                RMServer.ForceToSyncRadioData(RadioUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ForceToSyncRadioData", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// The SaveDataForPerConfiguration object is neither validated nor altered before the call.
        /// </summary>
        public SaveResultForPerConfiguration SaveForPerConfiguration(SaveDataForPerConfiguration saveData)
        {
            try
			{
                return RMServer.SaveForPerConfiguration(saveData);
			}
			catch (Exception ex)
			{
				Logger.Log("Method:SaveForPerConfiguration", ex);
				CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
				throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
			}
        }

        /// <summary>
        /// The request object, hostID and capabilityResponse go to the server unread. A null or
        /// empty byte array therefore reaches the server as is.
        /// </summary>
        public void EnableFeature_CLL(FeatureResponseObject referenceReq, string hostID, byte[] capabilityResponse)
        {
            try
            {
                RMServer.EnableFeature_CLL(referenceReq, hostID, capabilityResponse);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EnableFeature_CLL", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Throws NotSupportedException on every call and never contacts the server. It has no try
        /// block, so this exception is not logged and is not wrapped in a LegacyCommonException,
        /// although every other method here wraps its failures.
        /// </summary>
        public void EnableFeature_Radio(string radioID, byte[] capabilityResponse)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The four arguments are passed in the same order they arrive. count is not range-checked,
        /// so zero or a negative number goes to the server unchanged.
        /// </summary>
        public SendDeviceRequest CreateRadioActivationRequest_CLL(string hostID, string computerName,string AID, int count)
        {
            try
            {
                return RMServer.CreateRadioActivationRequest_CLL(hostID, computerName, AID, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:CreateRadioActivationRequest_CLL", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public EntityModel.GenericModel.CFSUpdateResult CfsUpgradeRadio(CfsUpgradeRadioBatchJobParameter cfsUpgradeRadioBatchJobParameter)
        {
            try
            {
                // The batch job parameter object is forwarded whole, and the server's update
                // result is returned without inspection.
                return RMServer.CfsUpgradeRadio(cfsUpgradeRadioBatchJobParameter);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:CfsUpgradeRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public LESystemLinkInfo GetPCRLESystemLinkInfo(string serialNum)
        {
            try
            {
               // serialNum is neither trimmed nor null-checked before the lookup.
               return  RMServer.GetPCRLESystemLinkInfo(serialNum);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRLESystemLinkInfo", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// SystemInfo resolves through the alias declared at the top of the file, which fixes which
        /// SystemInfo type this method returns.
        /// </summary>
        public SystemInfo GetPCRDMR3SystemInfo(string serialNum)
        {
            try
            {
                return RMServer.GetPCRDMR3SystemInfo(serialNum);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRDMR3SystemInfo", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public RadioSummaryDTO ResetIdentifiers(Guid radioID, int? RadioID, int? CAI, string password, LinkType? linkType,ValidateEntitySet validateEntitySet)
        {
            try
            {
                // Calls RMServer.Reset, whose name differs from this method. The Guid radioID and
                // the int? RadioID are separate parameters whose names differ only in case, and
                // they are passed in that order. A null RadioID, CAI or linkType is forwarded as
                // null.
                return RMServer.Reset(radioID, RadioID, CAI, password, linkType, validateEntitySet);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ResetIdentifiers", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// EditPCRRadioSystem
        /// </summary>
        public PCRRadioSystemSummary EditPCRRadioSystem(Guid radioUuid, Guid systemUuid, Dictionary<PCRRadioSystemFieldType, Object> fieldValues, ValidateEntitySet set)
        {
            try
            {
                // The fieldValues dictionary holds boxed objects and is forwarded whole. Nothing
                // here checks that each value suits its PCRRadioSystemFieldType key.
                return RMServer.EditPCRRadioSystem(radioUuid, systemUuid, fieldValues, set);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:EditPCRRadioSystem", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #region PCR System link configuration Info Service

        /// <summary>
        /// GetPCRRadioSystemSummariesCount
        /// </summary>
        public int GetPCRRadioSystemSummariesCount(Guid? groupUuid)
        {
            try
            {
                // Passes a fixed false as the last argument, so callers cannot change that flag.
                // ListPCRRadioSystemSummaries passes the same false, which keeps this count and
                // that list on the same setting when they are used together.
                return this.RMServer.GetPCRRadioSystemSummariesCount(groupUuid,false);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRRadioSystemSummariesCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// ListPCRRadioSystemSummaries
        /// </summary>
        public List<PCRRadioSystemSummary> ListPCRRadioSystemSummaries(Guid? groupUuid, int startIndex, int count)
        {
            try
            {
                // startIndex and count go through without bounds checks, and a null groupUuid is
                // forwarded as null.
                return this.RMServer.ListPCRRadioSystemSummaries(groupUuid, startIndex, count,false);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListPCRRadioSystemSummaries", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetPCRSystemRadioInfosCount
        /// </summary>
        public int GetPCRSystemRadioInfosCount(Guid? groupUuid)
        {
            try
            {
                // Unlike GetPCRRadioSystemSummariesCount, this passes no extra flag.
                // ListPCRSystemRadioInfos, its list counterpart, passes none either.
                return RMServer.GetPCRSystemRadioInfosCount(groupUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRSystemRadioInfosCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// ListPCRSystemRadioInfos
        /// </summary>
        public List<PCRSystemRadioInfoSummary> ListPCRSystemRadioInfos(Guid? groupUuid, int startIndex, int count)
        {
            try
            {
                // Paging values and the group filter are forwarded as received; the result list
                // comes from the server untouched.
                return RMServer.ListPCRSystemRadioInfos(groupUuid, startIndex, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListPCRSystemRadioInfos", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetPCRSystemCountByRadio
        /// </summary>
        public int GetPCRSystemCountByRadio(Guid radioUuid)
        {
            try
            {
                // Counts systems for a single radio. ListPCRSystemsByRadio returns those systems
                // in one unpaged call.
                return RMServer.GetPCRSystemCountByRadio(radioUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRSystemCountByRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// ListPCRSystemsByRadio
        /// </summary>
        public List<PCRRadioSystemSummary> ListPCRSystemsByRadio(Guid radioUuid)
        {
            try
            {
                // With no startIndex or count, the whole list for the radio comes back in one
                // result.
                return RMServer.ListPCRSystemsByRadio(radioUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListPCRSystemsByRadio", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetPCRRadioSystemsCount
        /// </summary>
        public int GetPCRRadioSystemsCount(Guid? groupUuid)
        {
            try
            {
                // Takes no flag argument, matching ListPCRRadioSystems, which is its list
                // counterpart.
                return RMServer.GetPCRRadioSystemsCount(groupUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRRadioSystemsCount", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// ListPCRRadioSystems
        /// </summary>
        public List<PCRSystemInfoSummary> ListPCRRadioSystems(Guid? groupUuid, int startIndex, int count)
        {
            try
            {
                // Returns PCRSystemInfoSummary items, the same type that GetPCRRadioCountBySystem
                // and ListRadiosByPCRRadioSystem take as pcrRadioSystem. An item from this list
                // can therefore be passed to those methods.
                return RMServer.ListPCRRadioSystems(groupUuid, startIndex, count);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListPCRRadioSystems", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetPCRRadioCountBySystem
        /// </summary>
        public int GetPCRRadioCountBySystem(Guid? groupUuid, PCRSystemInfoSummary pcrRadioSystem)
        {
            try
            {
                // Forwards the system summary object with the group filter and a fixed false, the
                // same flag value that ListRadiosByPCRRadioSystem sends.
                return RMServer.GetPCRRadioCountBySystem(groupUuid, pcrRadioSystem,false);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRRadioCountBySystem", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// ListRadiosByPCRRadioSystem
        /// </summary>
        public List<PCRRadioSystemSummary> ListRadiosByPCRRadioSystem(Guid? groupUuid, PCRSystemInfoSummary pcrRadioSystem, int startIndex, int count)
        {
            try
            {
                // Like its count counterpart, this ends the server call with a fixed false; the
                // paging values are not checked here.
                return RMServer.ListRadiosByPCRRadioSystem(groupUuid, pcrRadioSystem, startIndex, count,false);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListRadiosByPCRRadioSystem", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public PCRRadioSystem GetPCRRadioSystem(Guid id)
        {
            try
            {
                // A single lookup by Guid; a lookup that finds nothing returns whatever the server
                // gives.
                return RMServer.GetPCRRadioSystem(id);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRRadioSystem", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public List<PCRRadioSystemSummary> GetPCRRadioSystemByDMR3System(Guid radioSystemUuid)
        {
            try
            {
                // Returns a list of PCRRadioSystemSummary for the given system Guid, exactly as
                // received.
                return RMServer.GetPCRRadioSystemByDMR3System(radioSystemUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetPCRRadioSystemByDMR3System", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #endregion

        #region TELTERA Password Service

        public TELTERAPassword AddTELTERAPassword(TELTERAPassword password)
        {
            try
            {
                // Returns whatever the server sends back for the added password. The argument is
                // passed without validation.
                return RMServer.AddTELTERAPassword(password);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:AddTELTERAPassword", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public List<TELTERAPassword> ListTELTERAPasswords()
        {
            try
            {
                // Takes no filter or paging values, so every password the server returns comes
                // back in a single list.
                return RMServer.ListTELTERAPasswords();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListTELTERAPasswords", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public TELTERAPassword GetTELTERAPassword(Guid passwordUuid)
        {
            try
            {
                // Looks up by Guid. GetTELTERAPasswordById below looks up by a string id instead,
                // and both forward straight to the server.
                return RMServer.GetTELTERAPassword(passwordUuid);
            }
            catch (Exception ex)
            { 
                Logger.Log("Method:GetTELTERAPassword", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// GetTELTERAPasswordById
        /// </summary>
        public TELTERAPassword GetTELTERAPasswordById(string id)
        {
            try
            {
                // The string id is passed without null or empty checks.
                return RMServer.GetTELTERAPasswordById(id);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetTELTERAPasswordById", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public void UpdateTELTERAPassword(TELTERAPassword password)
        {
            try
            {
                 // A void update; callers learn nothing back except an exception on failure.
                 this.RMServer.UpdateTELTERAPassword(password);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:UpdateTELTERAPassword", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public bool DeleteTELTERAPassword(Guid batchJobContainerUuid, TELTERAPassword password)
        {
            try
            {
                // The Uuid is read through the IEntity interface, so TELTERAPassword may implement it
                // explicitly. A null password throws here, before any server call, and is wrapped
                // like a server failure.
                DeleteTELTERAPasswordBatchJobParameter param = new DeleteTELTERAPasswordBatchJobParameter(batchJobContainerUuid, password.Uuid, password.Id);
               // Returns the server's bool unchanged. A false result is not turned into an
               // exception here.
               return RMServer.DeleteTELTERAPassword(param);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:DeleteTELTERAPassword", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        #endregion

        #region RM User Permission Service

        public List<string> GetUserPermissions()
        {
            try
            {
                // Returns the server's permission strings as a list with no local filtering.
                return RMServer.GetUserPermissions();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetUserPermissions", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public List<string> GetRmUserRoles()
        {

            try
            {
                // Role names come back exactly as the server sends them.
                return RMServer.GetRmUserRoles();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetRmUserRoles", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }

        }
        #endregion

        #region Statistics Sevice
        public void EnableJobStatistic()
        {
            try
            {
                // Takes no arguments and returns nothing, so a failure is the only result a caller
                // can observe.
                RMServer.EnableJobStatistic();
            }
            catch(Exception ex)
            {
                Logger.Log("Method:EnableJobStatistic", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }

        }

        public List<JobStatistic> GetJobStatistics(List<Guid> jobUuid)
        {
            try
            {
                // The jobUuid list is forwarded whole, so null or an empty list reaches the server
                // as given.
                return RMServer.GetJobStatistics(jobUuid);
            }
            catch(Exception ex)
            {
                Logger.Log("Method:GetJobStatistics", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region Configurator Service

        public Dictionary<Guid, OptionsCollection> ListOptionDataById(List<Guid> uuids)
        {
            try
            {
                // The Guid-keyed dictionary from the server is returned as is; Guids the server
                // has no entry for are not added here.
                return RMServer.ListOptionDataById(uuids);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:ListOptionDataById", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public RMFile PrepareProvisioningTable(Guid radioUuid)
        {
            try
            {
                // Returns the RMFile built by the server for the given radio.
                return RMServer.PrepareProvisioningTable(radioUuid);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:PrepareProvisioningTable", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region LSASessionWaitingService

        /// <summary>
        /// Checks if the LSA Session is out of Time
        /// </summary>
        /// <param name="templateID">The TemplateID to use for querying the value</param>
        public bool IsSessionOutOfTime(string templateID)
        {
            // These four LSA session methods convert and wrap failures like the rest, but they
            // write no log entry first. Their failures therefore show only through the thrown
            // exception.
            try
            {
                return RMServer.IsSessionOutOfTime(templateID);
            }
            catch (Exception ex)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Refreshes the Session Timer with defined Life Time.
        /// </summary>
        /// <param name="templateID">The TemplateID to use for querying the value</param>
        public void RefreshSessionTimer(string templateID)
        {
            try
            {
                // A void call keyed by templateID; the session lifetime is not passed from here.
                RMServer.RefreshSessionTimer(templateID);
            }
            catch (Exception ex)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Gets the Waiting Count for LSA session
        /// </summary>
        /// <param name="templateID">The TemplateID to use for querying the value</param>
        public int GetWaitCount(string templateID)
        {
            try
            {
                // Returns the server's wait count for templateID unchanged.
                return RMServer.GetWaitCount(templateID);
            }
            catch (Exception ex)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        /// <summary>
        /// Sets the Waiting Count for LSA session
        /// </summary>
        /// <param name="templateID">The TemplateID to use for querying the value</param>
        /// <param name="newValue">The new value of the wait count</param>
        public void SetWaitCount(string templateID, int newValue)
        {
            try
            {
                // newValue is not range-checked, so zero or a negative count is sent as given.
                RMServer.SetWaitCount(templateID, newValue);
            }
            catch (Exception ex)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion

        #region DBMigration
        public MigrationInfo GetMigrationInfo()
        {
            try
            {
                // Takes no arguments; the MigrationInfo comes straight from the server.
                return RMServer.GetMigrationInfo();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetDBMigrationRecord", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public void MigrateRadioAndCommonResource(RegionName? regionName, bool migrateHistoryPBAs = false)
        {
            try
            {
                // A null regionName is forwarded as null. migrateHistoryPBAs is false unless the
                // caller sets it.
                RMServer.MigrateRadioAndCommonResource(regionName, migrateHistoryPBAs);
            }
            catch (Exception ex)
            {
                Logger.Log("Method:MigrateRadioAndCommonResource", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }

        public MigrationTELTERAConfigurationAndWiFi GetMigrationTELTERAFusionCfgWifi()
        {
            try
            {
                // Returns the server's migration result for configuration and Wi-Fi data without
                // changing it.
                return RMServer.GetMigrationTELTERAFusionCfgWifi();
            }
            catch (Exception ex)
            {
                Logger.Log("Method:GetMigrationTELTERAFusionCfgWifi", ex);
                CommonExceptionHelper.ConvertExceptiontAndThrow(ex);
                throw new LegacyCommonException(ClientInternalErrorCode, genericErrorMessage, ex);
            }
        }
        #endregion
    }
}
    #endregion
