/*
 * Data-contract types that report database space use, per table and for the whole database.
 * IsReference keeps a shared instance as one object in a serialized graph.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    #region DataContract - v 2.66.0.0

    [Serializable, DataContract(IsReference=true)]
    public class DatabaseTableInfo
    {
        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public Int64 AllOccupy { get; set; }

        [DataMember]
        public Int64 AllUsed { get; set; }

        [DataMember]
        public Int64 AllDataUsed { get; set; }

        /// <summary>
        /// This is computed, not a data member, so receivers recompute it; for example, AllUsed 100
        /// and AllDataUsed 70 give 30.
        /// </summary>
        public Int64 AllIndexUsed { get { return AllUsed - AllDataUsed; } }

        /// <summary>
        /// Also computed and not serialized; AllOccupy 150 and AllUsed 100 give 50.
        /// </summary>
        public Int64 AllUnused { get { return AllOccupy - AllUsed; } }
    }

    [Serializable, DataContract(IsReference = true)]
    public class DatabaseSizeSummary
    {

        [DataMember]
        public Int64 AllOccupy { get; set; }

        [DataMember]
        public Int64 OccupiedBySets { get; set; }

        [DataMember]
        public Int64 RowCountOfSets { get; set; }
    }

    #endregion DataContract - v 2.66.0.0
}
