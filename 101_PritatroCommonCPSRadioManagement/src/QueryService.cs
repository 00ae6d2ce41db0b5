/*
 * Handles saving, editing, moving, deleting, running and naming stored queries by delegating to
 * the server accessor inherited from ServiceBase. Each write path first builds a ValidateEntitySet
 * whose RelatedObject is the query's Uuid and whose Type is QuerySummaryRecord. It fills that
 * set's list with the records the change touches and passes it to the accessor together with the
 * change. Read paths, such as running a query, fetching its condition tree or generating a default
 * name, are passed straight through. Name checks report failures by throwing
 * LegacyCommonException, and SaveQuery turns a duplicate-name server error into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.CustomException;
using QueryGroup = Pritatro.CommonCPS.Server.EntityModel.QueryGroup;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class QueryService : ServiceBase, IQueryService
    {
        private readonly string[] ReservedChars = { "\\", "/", ":", "*", "?", "'", "\"", "<", ">", "|", "＼", "／", "：", "＊", "？", "＇", "＂", "＜", "＞", "｜" };

        public QueryService(IServerAccessor serverAccessor)
            : base(serverAccessor)
        {
        }

        /// <summary>
        /// Batch form of MoveQueryToQueryGroup: the batchJobContainerUuid and the query name are
        /// also sent along to MoveQuerysBatchOp.
        /// </summary>
        public QuerySummary MoveQueryToGroupBatch(Guid batchJobContainerUuid, QuerySummary queryRawData, QueryGroup targetGp)
        {
            ValidateEntitySet validateEntitySet = new ValidateEntitySet();
            validateEntitySet.RelatedObject = queryRawData.Uuid;
            validateEntitySet.Type = ValidateFieldType.QuerySummaryRecord;
            validateEntitySet.ValidateEntityList = new List<ValidatedField>();
            // A null target group is forwarded as a null group Uuid, and only the query itself is
            // listed in the set, since there is no group record to add.
            if(null == targetGp)
            {
                Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, queryRawData);
                return this.ServerAccessor.MoveQuerysBatchOp(batchJobContainerUuid, null, queryRawData.Uuid, queryRawData.Name, validateEntitySet);
            }
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, queryRawData);
            // With a target group the set lists the query first and then the group, so both
            // records travel in the same call.
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, targetGp);
            return this.ServerAccessor.MoveQuerysBatchOp(batchJobContainerUuid, targetGp.Uuid, queryRawData.Uuid, queryRawData.Name, validateEntitySet);
        }

        public QuerySummary MoveQueryToQueryGroup(QuerySummary queryRawData, QueryGroup targetGp)
        {   
            ValidateEntitySet validateEntitySet = new ValidateEntitySet();
            validateEntitySet.RelatedObject = queryRawData.Uuid;
            validateEntitySet.Type = ValidateFieldType.QuerySummaryRecord;
            validateEntitySet.ValidateEntityList = new List<ValidatedField>();
            if (null == targetGp)
            {
                Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, queryRawData);
                // Same null-group rule as the batch form, but the move goes through
                // MoveQueryFromGroup without a batch container or query name.
                return this.ServerAccessor.MoveQueryFromGroup(null, queryRawData.Uuid, validateEntitySet);
            }
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, queryRawData);
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, targetGp);
            return this.ServerAccessor.MoveQueryFromGroup(targetGp.Uuid, queryRawData.Uuid, validateEntitySet);
        }
        
        /// <summary>
        /// Lists only the query being deleted in the set and returns the accessor's boolean result
        /// unchanged.
        /// </summary>
        public bool DeleteQuery(Guid batchJobContainerId, QuerySummary query)
        {
            ValidateEntitySet validateEntitySet = new ValidateEntitySet();
            validateEntitySet.RelatedObject = query.Uuid;
            validateEntitySet.Type = ValidateFieldType.QuerySummaryRecord;
            validateEntitySet.ValidateEntityList = new List<ValidatedField>();
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, query);
            return this.ServerAccessor.DeleteQueryBatchOp(batchJobContainerId, query.Uuid, query.Name, validateEntitySet);
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Save the query to the server
        /// </summary>
        public QuerySummary SaveQuery(QuerySummary queryRawData, QueryNode queryConditionRawData, bool isNewQuery)
        {
            try
            {
                ValidateEntitySet validateEntitySet = new ValidateEntitySet();
                validateEntitySet.RelatedObject = queryRawData.Uuid;
                validateEntitySet.Type = ValidateFieldType.QuerySummaryRecord;
                validateEntitySet.ValidateEntityList = new List<ValidatedField>();
                Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, queryRawData);
                // New queries send the summary and the whole condition tree through AddQuery.
                if (isNewQuery)
                {                    
                    return this.ServerAccessor.AddQuery(queryRawData, queryConditionRawData, validateEntitySet);
                }
                // For an existing query only the condition is sent as an edit: a single
                // QueryCondition field carrying the serialized tree, so other values on
                // queryRawData reach the accessor only through the validate set.
                IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues = new List<KeyValuePair<DatamingQuerySummaryFieldType, object>>();
                byte[] conditionRawData = queryConditionRawData.Serialize();
                KeyValuePair<DatamingQuerySummaryFieldType, object> editedField = new KeyValuePair<DatamingQuerySummaryFieldType, object>(
                    DatamingQuerySummaryFieldType.QueryCondition,
                    conditionRawData);
                fieldValues.Add(editedField);
                return this.ServerAccessor.EditQuery(queryRawData.Uuid, fieldValues, validateEntitySet);
            }
            catch (CommonException ex)
            {
                // A duplicate-name error from the server is rethrown as a LegacyCommonException
                // with a localized message; any other CommonException is rethrown as is, keeping
                // its stack trace.
                if (ex.ErrorCode == (int)ExceptionCode.QueryNameAlreadyExist)
                {
                    throw new LegacyCommonException(Resources.RMC_QueryNameDuplicated);
                }
                throw;
            }
        }

        /// <summary>
        /// [SinCPS][4.6][Story7757]-> Free Form Field in Radio.
        /// Edits the query's free form fields for specific query uuid.
        /// </summary>
        public QuerySummary EditQueryFields(Guid queryID, byte[] timeStamp,
            IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues)
        {
            ValidateEntitySet validateEntitySet = new ValidateEntitySet();
            validateEntitySet.ValidateEntityList = new List<ValidatedField>();
            // Unlike the other edits, the validated field is built from the supplied id and
            // timestamp instead of from a summary object, so the caller supplies the timestamp it
            // holds for the record.
            ValidatedField validatedField = new ValidatedField
            {
                Uuid = queryID,
                Type = ValidateFieldType.QuerySummaryRecord,
                Timestamp = timeStamp
            };

            validateEntitySet.ValidateEntityList.Add(validatedField);
            validateEntitySet.RelatedObject = queryID;
            validateEntitySet.Type = ValidateFieldType.QuerySummaryRecord;
            return this.ServerAccessor.EditQuery(queryID, fieldValues, validateEntitySet);
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Execuete the specified query to the result
        /// </summary>
        public List<Guid> ExecuteQuery(QuerySummary query, QueryNode queryNode)
        {
            // Returns the list of Guids that the accessor's QueryConfigurations produces for the
            // summary and condition tree.
            return this.ServerAccessor.QueryConfigurations(query, queryNode);
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Get the system default query name
        /// </summary>
        public string GenerateDefaultQueryName()
        {
            return this.ServerAccessor.GenerateDefaultQueryName();
        }
        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Validate a query name to see if it is valid.
        /// </summary>
        public bool ValidateQueryName(string name, out string err)
        {
            err = String.Empty;
            // Null or empty names throw instead of filling err; err stays empty on every path, so
            // callers see failures only as exceptions.
            if (string.IsNullOrEmpty(name))
            {
                throw new LegacyCommonException(CommonErrorCode.EmptyQueryNameError);
            }
            // A non-empty name made only of whitespace, such as "   ", trims to empty and is
            // rejected with the same error.
            if (!string.IsNullOrEmpty(name) && null != name && name.Trim().Equals(string.Empty))
            {
                throw new LegacyCommonException(CommonErrorCode.EmptyQueryNameError);
            }
            // Check Name Duplicated
            if (this.ServerAccessor.IsQueryNameDuplicate(name))
            {
                // The duplicate check uses the name as given, untrimmed.
                throw new LegacyCommonException(CommonErrorCode.NameIsDuplicated);
            }
            return true;
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Get the query condition root node from the database
        /// </summary>
        public QueryNode GetQueryNode(Guid queryId, out QuerySummary summary)
        {
            // summary is filled by the accessor alongside the returned condition root.
            return this.ServerAccessor.GetQueryNode(queryId, out summary);
        }
    }
}
