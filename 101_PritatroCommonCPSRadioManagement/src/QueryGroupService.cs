using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.ResourceRepository;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class QueryGroupService : ServiceBase, IQueryGroupService
    {
        #region Private fields

        /// <summary>
        /// Array string
        /// </summary>        
        private readonly string[] ReservedChars = { "\\", "/", ":", "*", "?", "'", "\"", "<", ">", "|", "＼", "／", "：", "＊", "？", "＇", "＂", "＜", "＞", "｜" };

        #endregion

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Initializes a new instance of the <see cref="QueryGroupService" /> class.
        /// </summary>
        public QueryGroupService(IServerAccessor serverAccessor)
            : base(serverAccessor)
        {
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Add query group.
        /// </summary>
        public QueryGroup AddQueryGroup()
        {
            return this.ServerAccessor.AddQueryGroup();
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Gets the queryGroup.
        /// </summary>
        public QueryGroup GetQueryGroup(Guid queryGroupUuid)
        {
            return this.ServerAccessor.GetQueryGroup(queryGroupUuid);
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Delete queryGroup.
        /// </summary>
        /// <param name="queryGroup">The queryGroup.</param>
        public void DeleteQueryGroup(QueryGroup queryGroup)
        {
            this.ServerAccessor.DeleteQueryGroup(queryGroup);
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Gets the subqueryGroup count in queryGroup.
        /// </summary>               
        public int GetQueryCount(QueryGroup queryGroup)
        {
            return this.ServerAccessor.GetQueryCount(queryGroup.Uuid);
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Validate queryGroup name .
        /// </summary>               
        public bool IsQueryGroupNameFormatCorrect(string groupName, out string err)
        {
            err = string.Empty;
            if (String.IsNullOrEmpty(groupName))
            {
                err = Resources.RMC_Group_EmptyNameError;
                return false;
            }
            // The length error is stored but the loop still runs, and a reserved character
            // overwrites it with the invalid-name message.
            if (groupName.Length > 128)
                err = Resources.RMC_GroupNameLength_Error;
            foreach (string c in ReservedChars)
            {
                if (groupName.Contains(c))
                {
                    err = Resources.Error_InvalidGroupName;
                    break;
                }
            }

            // Valid only when no step set an error message.
            return string.IsNullOrEmpty(err) ? true : false;
        }

        /// <summary>
        /// [SinCPS][4.0][R][TD6261][BaseLicense][PCR][CpsHelper][6936]-> Query Configuration Feature.
        /// Check if group name has been duplicated.
        /// </summary>        
        public bool ValidateQueryGroupName(QueryGroup gp, out string err)
        {
            err = String.Empty;    
            //Check empty or not
            if (null == gp)
            {
                // A null group is reported as an empty name.
                err = Resources.RMC_Group_EmptyNameError;
                return false;                
            }
            // gp.Name is trimmed without a null check, so a group with a null name throws here.
            if (!IsQueryGroupNameFormatCorrect(gp.Name.Trim(), out err))
            {
                return false;
            }
            // Check Duplicate            
            List<QueryGroup> queryGroups = new List<QueryGroup>(this.ServerAccessor.GetQueryGroups());     
            foreach (QueryGroup qryGroup in queryGroups)
            {
                // The group's own record is skipped so a rename that keeps the same name is not a
                // duplicate.
                if (qryGroup.Uuid != gp.Uuid && CompareGroupName(gp.Name.Trim(), qryGroup.Name))
                {
                    err = Resources.RMC_GroupExist_Error;
                    return false;
                }
            }          
            return true;
        }

        /// <summary>
        /// Update queryGroup Info
        /// </summary>
        /// <param name="queryGroup">The queryGroup.</param>
        public void UpdateQueryGroup(QueryGroup queryGroup)
        {
           this.ServerAccessor.UpdateQueryGroup(queryGroup);           
        }

        /// Check if the name has been duplicated
        private bool CompareGroupName(string name1, string name2)
        {
            // Blank names never count as matching, so a blank existing group name never blocks a
            // new one.
            if (string.IsNullOrWhiteSpace(name1) || string.IsNullOrWhiteSpace(name2)) return false;
            // Both names are turned to half-width before the case-folded compare, so full-width
            // and ASCII spellings of a name count as equal.
            name1 = Utility.StringToDBC(name1);
            name2 = Utility.StringToDBC(name2);
            return name2.ToUpper(CultureInfo.CurrentCulture).Equals( name1.ToUpper(CultureInfo.CurrentCulture));
        }       
    }
}
