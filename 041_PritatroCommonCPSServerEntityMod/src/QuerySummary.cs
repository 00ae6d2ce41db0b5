/*
 * Describes one saved data-mining query: its name, type, comment and modify time. It links to its
 * owning QueryGroup both by GroupUuid and by the Group object, and holds the query body as raw
 * bytes.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class QuerySummary : IEntity
    {
        #region EntityModel Props

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DataMiningQueryType DataMiningQueryType { get; set; }

        /// <summary>
        /// Nullable, so a summary may have no recorded modify time.
        /// </summary>
        [DataMember]
        public DateTime? ModifyDateTime { get; set; }

        #endregion

        #region Navigation Props
        /// <summary>
        /// GroupUuid and Group both point at the owning group, and nothing here keeps the two in
        /// step.
        /// </summary>
        [DataMember]
        public Guid? GroupUuid { get; set; }
        #endregion

        #region Other Props

        /// <summary>
        /// 0x20EB
        /// </summary>
        [DataMember]
        public byte[] QueryNodeData { get; set; }

        #endregion

        #region Navigation Props Virtual

        [DataMember]
        public virtual QueryGroup Group { get; set; }

        #endregion
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public PacIdentifier Pac { get; set; }
    }
}
