using System;
using System.ServiceModel;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// QueryGroupService contract
    /// </summary>
    [ServiceContract(ConfigurationName = "QueryGroupService")]
    public interface IQueryGroupService : IService
    {
        /// <summary>
        /// This function is used for adding query group
        /// </summary>
        /// <returns>new added query group</returns>
        QueryGroup AddQueryGroup();

        /// <summary>
        /// This function is used for getting query group by query group UUID
        /// </summary>
        /// <param name="groupUuid">Query group UUID</param>
        /// <returns>query group</returns>
        QueryGroup GetQueryGroup(Guid groupUuid);

        /// <summary>
        /// This function is used for deleting query group
        /// </summary>
        /// <param name="Group">query group for delete</param>
        void DeleteQueryGroup(QueryGroup Group);

        /// <summary>
        /// This function is used for getting all query count by query group
        /// </summary>
        /// <param name="Group">query group</param>
        /// <returns>all query count by query group</returns>
        int GetQueryCount(QueryGroup Group);

        /// <summary>
        /// This function is used for update query group
        /// </summary>
        /// <param name="Group">query group for update</param>
        void UpdateQueryGroup(QueryGroup Group);

        /// <summary>
        /// This function is used for validating query group name
        /// </summary>
        /// <param name="Group">query group</param>
        /// <param name="error">output error</param>
        /// <returns>whether the query group name is valid</returns>
        bool ValidateQueryGroupName(QueryGroup Group, out string error);

        /// <summary>
        /// This function is used for checking whether the querygroup Name is valid format
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        bool IsQueryGroupNameFormatCorrect(string groupName, out string err);
    }
}
