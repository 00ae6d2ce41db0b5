/*
 * Carries the inputs of one copy operation as a single serializable object: the copy options, a
 * Guid, the source DBNode, a name prefix and sync data keyed by Guid. It holds no logic.
 * IsReference keeps a DBNode or record that several entries share from being written more than
 * once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.GenericModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel {
    [Serializable]
    [DataContract(IsReference = true)]
    public class CopyTopSetParameter {
        [DataMember]
        public CopySetOptions CopyOptions { get; set; }
        [DataMember]
        public Guid TopsetUuid { get; set; }
        #region Property Members

        #region CopySetDBNode
        [DataMember]
        public DBNode CopySetDBNode { get; set; }
        #endregion

        #region CopySetPerfixName
        /// <summary>
        /// Prefix for all the new properties that are created with this copy operation.
        /// </summary>
        [DataMember]
        public string CopySetPerfixName { get; set; }
        #endregion

        #region CopySetSyncData
        /// <summary>
        /// Because the key is a Guid, each Guid maps to at most one record. No constructor creates
        /// this dictionary, so it is null until a caller assigns it.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, SyncDataSourceRecordDataCarrier> CopySetSyncData { get; set; }

        #endregion

        #endregion Property Members
    }
}
