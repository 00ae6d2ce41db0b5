/*
 * Client-side wrappers that forward query, query-group, profile and radio-system requests to the
 * RMServer contract, one server call per method. Every method except IsQueryNameDuplicate runs its
 * call inside try/catch. On failure it logs under a method tag and hands the exception to
 * CommonExceptionHelper.ConvertExceptiontAndThrow; if that returns, it throws a
 * LegacyCommonException with RMServerOperationFailed, the shared genericErrorMessage and the
 * original as inner exception. The query methods also reshape data: condition trees are serialized
 * into QuerySummary.QueryNodeData before sending and deserialized back when read. Most listing
 * methods come in count/page pairs with the same group filter, and several pass a fixed false that
 * callers cannot change.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class RmServerAccessor : IServerAccessor
    {
        /// <summary>
        /// Submits a batch move of one query: the request is tied to the given batch container,
        /// jobName becomes its job description, and a null target group uuid is passed through
        /// unchanged.
        /// </summary>
        public QuerySummary MoveQuerysBatchOp(Guid batchJobContainerUuid, Guid? queryGroupUuidTo, Guid queryUuid, string jobName, ValidateEntitySet entitySet)
        {
            try
            {
                // The container uuid goes in through the constructor and the rest through the
                // initializer, so all four properties are set before the server sees the object.
                var moveRequest = new MoveQuerysBatchJobParameter(batchJobContainerUuid)
                {
                    QueryGroupUuidTo = queryGroupUuidTo,
                    QueryUuid = queryUuid,
                    EntitySet = entitySet,
                    JobDescription = jobName
                };
                return RMServer.MoveQueriesBatchOp(moveRequest);

            }
            catch (Exception e)
            {
                // The log tag reads "MoveQueriesBatchOp", not this method's own spelling, so log
                // searches for this method must use that text.
                Logger.Log("Method:MoveQueriesBatchOp", e);
                // The helper runs first so it can raise its own converted exception; the throw
                // below runs only if it returns, so every failure path still ends in an exception
                // and the method never falls off without a return value.
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                // Keeping the caught exception as the inner exception preserves its message and
                // stack behind the generic message shown to callers.
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Moves a single query directly, with no batch job. The server call takes queryUuid before
        /// groupUuidTo, the reverse of this method's parameter order, so keep the two apart when
        /// editing.
        /// </summary>
        public QuerySummary MoveQueryFromGroup(Guid? groupUuidTo, Guid queryUuid, ValidateEntitySet entitySet)
        {
            try
            {
                return RMServer.MoveDataMiningQuery(queryUuid, groupUuidTo, entitySet);
            }
            catch (Exception e)
            {
                Logger.Log("Method:MoveQueryFromGroup", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Saves a new query together with its condition tree, which travels embedded in the
        /// summary rather than as a separate argument.
        /// </summary>
        public QuerySummary AddQuery(QuerySummary queryRawData, QueryNode queryConditionRawData, ValidateEntitySet set)
        {
            try
            {
                // queryRawData is changed in place before the server call, so the caller's summary
                // keeps the serialized tree even if the save then fails.
                var bsonData = queryConditionRawData.Serialize();
                queryRawData.QueryNodeData = bsonData;
                return RMServer.AddDataMiningQuery(queryRawData);
            }
            catch (Exception e)
            {
                // Failures are logged under the tag "SaveQuery", not "AddQuery".
                Logger.Log("Method:SaveQuery", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// No try/catch here: a server exception reaches the caller unlogged and unconverted,
        /// unlike the other methods in this class. The second argument is always null from this
        /// path.
        /// </summary>
        public bool IsQueryNameDuplicate(string querySummaryName)
        {
            return RMServer.IsDataMiningNameDuplicate(querySummaryName, null);
        }

        /// <summary>
        /// The field/value pairs are forwarded as given, in list order and including any repeated
        /// field, and the server's updated summary is returned.
        /// </summary>
        public QuerySummary EditQuery(Guid queryID, IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues, ValidateEntitySet entitySet)
        {
            try
            {
                return RMServer.EditDataMiningQuery(queryID, fieldValues, entitySet);
            }
            catch (Exception e)
            {
                Logger.Log("Method:EditQuery", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Asks the server for one default name built from the query prefix resource and returns
        /// it, or string.Empty if the server gives none.
        /// </summary>
        public string GenerateDefaultQueryName()
        {
            try
            {
                // The request holds a single entry keyed by the prefix whose value pairs the same
                // prefix with 1; with a prefix P the entry is P -> (P, 1).
                var consumer = new Dictionary<string, KeyValuePair<string, int>>
                {
                    [Resources.QueryDefaultPrefix] = new KeyValuePair<string, int>(Resources.QueryDefaultPrefix, 1)
                };
                var names = RMServer.GenerateDefaultEntityName(consumer);

                // Only the first result entry is read, and a null or empty result yields
                // string.Empty rather than an exception.
                if (names != null && names.Any())
                {
                    var resultPair = names[0];
                    // First() throws InvalidOperationException if that entry's name list is empty;
                    // the catch below then logs and wraps it like any server failure.
                    return resultPair.Value.First();
                }

                return string.Empty;
            }
            catch (Exception e)
            {
                Logger.Log("Method:GenerateDefaultQueryName", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Loads a stored query, returns its deserialized condition tree and hands the loaded
        /// summary back through the out parameter.
        /// </summary>
        public QueryNode GetQueryNode(Guid? queryId, out QuerySummary summary)
        {
            try
            {
                // queryId must have a value: a null queryId makes .Value throw
                // InvalidOperationException, which the catch turns into a LegacyCommonException
                // rather than a null result.
                summary = RMServer.GetDataMiningQuery(queryId.Value);
                // When the server returns no summary, both the out value and the return value are
                // null.
                return summary?.QueryNodeData.Deserialize();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetQueryNode", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }


        /// <summary>
        /// Runs a query without saving it: as in AddQuery, the tree is serialized into the passed
        /// summary, modifying it, and the list of Guids from the server is returned.
        /// </summary>
        public List<Guid> QueryConfigurations(QuerySummary query, QueryNode node)
        {
            try
            {
                var bsonData = node.Serialize();
                query.QueryNodeData = bsonData;
                return RMServer.DataMiningQuery(query);
            }
            catch (Exception e)
            {
                Logger.Log("Method:QueryConfigurations", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns the server's group list as-is; no filtering or copying happens here.
        /// </summary>
        public IList<QueryGroup> GetQueryGroups()
        {
            try
            {
                return RMServer.ListQueryGroups();
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetQueryGroups", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Takes no input; the QueryGroup returned is the server's result, passed straight back.
        /// Failures are logged under the tag "AddqueryGroup".
        /// </summary>
        public QueryGroup AddQueryGroup()
        {
            try
            {
                return RMServer.AddQueryGroup();
            }
            catch (Exception e)
            {
                Logger.Log("Method:AddqueryGroup", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Looks up one group by uuid and returns the server's answer unchanged, including a null
        /// if the server sends one.
        /// </summary>
        public QueryGroup GetQueryGroup(Guid queryGroupUuid)
        {
            try
            {
                return RMServer.GetQueryGroup(queryGroupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetQueryGroup", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// The whole group object is sent, not just its uuid, together with a fixed true second
        /// argument that callers cannot change.
        /// </summary>
        public void DeleteQueryGroup(QueryGroup queryGroup)
        {
            try
            {
                RMServer.DeleteQueryGroup(queryGroup, true);
            }
            catch (Exception e)
            {
                Logger.Log("Method:DeleteQueryGroup", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Returns the server's result, not the argument, so callers that need the updated values
        /// should use the returned object.
        /// </summary>
        public QueryGroup UpdateQueryGroup(QueryGroup queryGroup)
        {
            try
            {
                return RMServer.UpdateQueryGroup(queryGroup);
            }
            catch (Exception e)
            {
                Logger.Log("Method:UpdateQueryGroup", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Counts with the same optional group filter and fixed false flag as GetASTRODataProfiles,
        /// so the two fit together for paging.
        /// </summary>
        public int GetAllDataProfilesCount(Guid? groupUuid)
        {
            try
            {
                return this.RMServer.GetAPXDataProfilesCount(groupUuid, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAllDataProfilesCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// startIndex and count are forwarded untouched; any range checking is left to the server,
        /// which is called through ListAPXDataProfiles.
        /// </summary>
        public IList<APXDataProfileSummary> GetASTRODataProfiles(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return this.RMServer.ListAPXDataProfiles(groupUUID, startIndex, count, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetASTRODataProfiles", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// systemType is a plain int forwarded as given; this is the count counterpart of
        /// ListRadiosByProfile with the same filter arguments.
        /// </summary>
        public int GetRadioCountByProfile(Guid? groupUuid, string profileName, int systemType)
        {
            try
            {
                return this.RMServer.GetRadioCountByProfile(
                    groupUuid,
                    profileName,
                    systemType);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadioCountByProfile", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Paged counterpart of GetRadioCountByProfile: same group, profile name and system type,
        /// plus startIndex and count.
        /// </summary>
        public IList<APXDataProfileSummary> ListRadiosByProfile(Guid? groupUUID, string profileName, int systemType, int startIndex, int count)
        {
            try
            {
                return RMServer.ListRadiosByProfile(
                    groupUUID,
                    profileName,
                    systemType,
                    startIndex,
                    count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListRadiosByProfile", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Count counterpart of ListDataProfileInfo; unlike GetAllDataProfilesCount it passes no
        /// extra flag.
        /// </summary>
        public int GetDataProfileInfoCount(Guid? groupUuid)
        {
            try
            {
                return this.RMServer.GetDataProfileInfoCount(groupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetDataProfileInfoCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Pages DataProfileInfo rows for the optional group; the arguments pass through unchanged.
        /// </summary>
        public IList<DataProfileInfo> ListDataProfileInfo(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return (this.RMServer.ListDataProfileInfo(groupUUID, startIndex, count));
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListDataProfileInfo", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Count counterpart of ListProfileRadioInfo for the same optional group.
        /// </summary>
        public int GetProfileRadioInfoCount(Guid? groupUuid)
        {
            try
            {
                return this.RMServer.GetProfileRadioInfoCount(groupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetProfileRadioInfoCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Pages profile/radio rows; startIndex and count go to the server unchanged.
        /// </summary>
        public IList<ProfileRadioInfoSummary> ListProfileRadioInfo(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return this.RMServer.ListProfileRadioInfo(groupUUID, startIndex, count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListProfileRadioInfo", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }


        /// <summary>
        /// Counts profiles for one radio. It logs under "GetProfileRadioInfoCount", the same tag
        /// GetProfileRadioInfoCount uses, so log entries from the two cannot be told apart by tag.
        /// </summary>
        public int GetProfileCountByRadio(Guid radioId)
        {
            try
            {
                return this.RMServer.GetProfileCountByRadio(radioId);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetProfileRadioInfoCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Returns the full list for one radio in a single call, with no paging, unlike the
        /// group-scoped listings.
        /// </summary>
        public IList<APXDataProfileSummary> ListProfilesByRadio(Guid radioId)
        {
            try
            {
                return this.RMServer.ListProfilesByRadio(radioId);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListProfilesByRadio", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Count counterpart of GetAPXOtarProfiles, with the same fixed false flag.
        /// </summary>
        public int GetAPXOtarProfilesCount(Guid? groupUuid)
        {
            try
            {
                return RMServer.GetAPXOtarProfilesCount(groupUuid, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfilesCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Pages otar profiles for the optional group with a fixed false last argument.
        /// </summary>
        public IList<APXOtarProfileDTO> GetAPXOtarProfiles(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return RMServer.GetAPXOtarProfiles(groupUUID, startIndex, count, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfiles", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Count counterpart of GetAPXOtarProfilesInfo; no extra flag is passed.
        /// </summary>
        public int GetAPXOtarProfilesInfoCount(Guid? groupUuid)
        {
            try
            {
                return RMServer.GetAPXOtarProfilesInfoCount(groupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfilesInfoCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Pages otar profile info rows; the arguments pass through unchanged.
        /// </summary>
        public IList<APXOtarProfileInfoDTO> GetAPXOtarProfilesInfo(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return RMServer.GetAPXOtarProfilesInfo(groupUUID, startIndex, count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfilesInfo", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// The whole otar profile DTO is sent as the filter alongside the optional group; this
        /// pairs with GetRadiosByAPXOtarProfile.
        /// </summary>
        public int GetRadiosByAPXOtarProfileCount(Guid? groupUuid, APXOtarProfileInfoDTO otarProfileDto)
        {
            try
            {
                return RMServer.GetRadiosByAPXOtarProfileCount(
                    groupUuid,
                    otarProfileDto);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadiosByAPXOtarProfileCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Paged counterpart of GetRadiosByAPXOtarProfileCount with the same group and DTO filter.
        /// </summary>
        public IList<APXOtarProfileDTO> GetRadiosByAPXOtarProfile(Guid? groupUUID, APXOtarProfileInfoDTO otarProfileDto, int startIndex, int count)
        {
            try
            {
                return RMServer.GetRadiosByAPXOtarProfile(
                    groupUUID,
                    otarProfileDto,
                    startIndex,
                    count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetRadiosByAPXOtarProfile", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Calls the server's GetAPXOtarProfileRadioInfoCount, whose name differs from this
        /// method's, and pairs with GetAPXOtarProfileRadiosInfo.
        /// </summary>
        public int GetAPXOtarProfileRadiosInfoCount(Guid? groupUuid)
        {
            try
            {
                return RMServer.GetAPXOtarProfileRadioInfoCount(groupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfileRadiosInfoCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Pages otar profile/radio rows for the optional group.
        /// </summary>
        public IList<APXOtarProfileRadioInfoDTO> GetAPXOtarProfileRadiosInfo(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return RMServer.GetAPXOtarProfileRadiosInfo(groupUUID, startIndex, count);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfileRadiosInfo", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Count counterpart of GetAPXOtarProfilesByRadio for a single radio.
        /// </summary>
        public int GetAPXOtarProfilesByRadioCount(Guid radioId)
        {
            try
            {
                return RMServer.GetAPXOtarProfilesByRadioCount(radioId);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfilesByRadioCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Returns all otar profiles for one radio in one call, with no paging.
        /// </summary>
        public IList<APXOtarProfileDTO> GetAPXOtarProfilesByRadio(Guid radioId)
        {
            try
            {
                return RMServer.GetAPXOtarProfilesByRadio(radioId);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXOtarProfilesByRadio", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Count counterpart of ListAllRadioSystems with the same fixed false flag. It logs under
        /// "GetAPXRadioSystemCount", a tag it shares with GetAPXRadioSystemsCount and
        /// GetRadioCountBySystem.
        /// </summary>
        public int GetAllRadioSystemSummariesCount(Guid? groupUuid)
        {
            try
            {
                return this.RMServer.GetAPXRadioSystemSummariesCount(groupUuid, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXRadioSystemCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.RMServerOperationFailed, this.genericErrorMessage, e);
            }
        }

        /// <summary>
        /// Pages radio system summaries with a fixed false flag; failures log under
        /// "ListAPXRadioSystems", the tag also used by that method.
        /// </summary>
        public IList<APXRadioSystemSummary> ListAllRadioSystems(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return this.RMServer.ListAPXRadioSystemSummaries(groupUUID, startIndex, count, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListAPXRadioSystems", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }


        /// <summary>
        /// Count counterpart of ListAPXRadioSystems; unlike GetAllRadioSystemSummariesCount it
        /// passes no flag.
        /// </summary>
        public int GetAPXRadioSystemsCount(Guid? groupUuid)
        {
            try
            {
                return RMServer.GetAPXRadioSystemsCount(groupUuid);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXRadioSystemCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Pages system info summaries; the arguments go to the server unchanged.
        /// </summary>
        public IList<APXSystemInfoSummary> ListAPXRadioSystems(Guid? groupUUID, int startIndex, int count)
        {
            try
            {
                return (this.RMServer.ListAPXRadioSystems(groupUUID, startIndex, count));
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListAPXRadioSystems", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Counts radios for one system summary within the optional group, with a fixed false flag
        /// that ListAPXRadioSystems does not pass.
        /// </summary>
        public int GetRadioCountBySystem(Guid? groupUuid, APXSystemInfoSummary apxRadioSystem)
        {
            try
            {
                return this.RMServer.GetRadioCountBySystem(groupUuid, apxRadioSystem, false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:GetAPXRadioSystemCount", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }

        /// <summary>
        /// Paged counterpart of GetRadioCountBySystem with the same fixed false flag; it returns a
        /// List rather than an IList.
        /// </summary>
        public List<APXRadioSystemSummary> ListRadiosByAPXRadioSystem(Guid? groupUuid, APXSystemInfoSummary apxRadioSystem, int startIndex, int count)
        {
            try
            {
                return this.RMServer.ListRadiosByAPXRadioSystem(
                    groupUuid,
                    apxRadioSystem,
                    startIndex,
                    count,
                    false);
            }
            catch (Exception e)
            {
                Logger.Log("Method:ListRadiosByAPXRadioSystem", e);
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(
                    CommonErrorCode.RMServerOperationFailed,
                    this.genericErrorMessage,
                    e);
            }
        }
    }
}
