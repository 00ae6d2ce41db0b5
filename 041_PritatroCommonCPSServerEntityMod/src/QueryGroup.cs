/*
 * Names a group of saved queries and holds its QuerySummary members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class QueryGroup : IEntity
    {
        /// <summary>
        /// Queries starts as an empty list, so a new group can take members without a null check.
        /// </summary>
        public QueryGroup()
        {
            this.Queries = new List<QuerySummary>();
        }

        #region EntityModel Props

        [DataMember]
        public string Name { get; set; }

        #endregion

        #region Navigation Props Virtual

        [DataMember]
        public virtual List<QuerySummary> Queries { get; set; }

        #endregion
    }
}
