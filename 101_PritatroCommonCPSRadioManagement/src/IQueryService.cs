using System;
using System.Collections.Generic;
using System.ServiceModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// QueryService contract
    /// </summary>
    [ServiceContract(ConfigurationName = "QueryService")]
    public interface IQueryService : IService
    {
        /// <summary>
        /// Batch form of the move; the container UUID ties this call to one batch job.
        /// </summary>
        QuerySummary MoveQueryToGroupBatch(Guid batchJobContainerUuid, QuerySummary queryRawData, QueryGroup targetGp);

        /// <summary>
        /// Single-query move with no batch container.
        /// </summary>
        QuerySummary MoveQueryToQueryGroup(QuerySummary query, QueryGroup targetGp);

        /// <summary>
        /// The batch container ID groups this deletion with the other items of the same batch job.
        /// </summary>
        bool DeleteQuery(Guid batchJobContainerId, QuerySummary query);
        /// <summary>
        /// isNewQuery selects between creating a query and saving over an existing one.
        /// </summary>
        QuerySummary SaveQuery(QuerySummary queryRawData, QueryNode queryConditionRawData, bool isNewQuery);

        /// <summary>
        /// Returns false when the name is rejected and puts the reason in error.
        /// </summary>
        bool ValidateQueryName(string name,out string error);
        /// <summary>
        /// This function is used for editing query fields
        /// </summary>
        /// <param name="queryID">query UUID</param>
        /// <param name="timeStamp">time stamp</param>
        /// <param name="fieldValues">query field value pair</param>
        /// <returns>query summary</returns>
        QuerySummary EditQueryFields(Guid queryID, byte[] timeStamp, IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues);
     
        /// <summary>
        /// This function is used for getting query node by query UUID
        /// </summary>
        /// <param name="queryId">query UUID</param>
        /// <param name="summary">query summary</param>
        /// <returns>query node</returns>
        QueryNode GetQueryNode(Guid queryId, out QuerySummary summary);
         
        /// <summary>
        /// This function is used for executing query
        /// </summary>
        /// <param name="query">query to be executed</param>
        /// <returns>query result list</returns>
        List<Guid> ExecuteQuery(QuerySummary query, QueryNode queryNode);

        //Function to Generate Default Query Name
        string GenerateDefaultQueryName();
    }
}
