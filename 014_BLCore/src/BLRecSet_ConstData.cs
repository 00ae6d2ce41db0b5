/*
 * Holds the settings of one record set as a serializable data contract. These are the weak-type
 * and fixed-type flags with their field names, the record count limits (minimum, maximum, default
 * and pool maximum), and the sharing, visibility, mandatory and validation flags. It also holds
 * the set type and the nature type. IsReference = true keeps object identity when one instance is
 * referenced more than once in a serialized graph.
 */
using System;
using BL.Utility;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class BLRecSet_ConstData
    {       

        [DataMember]
        internal bool IsWeakTypeTable = false;

        [DataMember]
        internal bool isPerFixedTypeTable = false;

        [DataMember]
        internal string WeakTypeFieldName = string.Empty;

        [DataMember]
        internal string fixedTypeTableFieldName = string.Empty;

        [DataMember]
        internal int minNum = 0;

        [DataMember]
        internal int maxNum = 0;

        /// <summary>
        /// This list is null until it is assigned, so readers must handle its absence.
        /// </summary>
        [DataMember]
        internal List<string> shareRecNumSetLst = null;

        [DataMember]
        internal int defaultNum = 0;

        [DataMember]
        internal bool alwaysInVisible = false;

        [DataMember]
        internal bool isMandatory = false;

        [DataMember]
        internal bool isShareableSet = false;

        [DataMember]
        internal bool ignoreMinNumValidation = false;

        [DataMember]
        internal bool _WeakTypePool = false;

        [DataMember]
        internal SetType _RecSetType;

        [DataMember]
        internal NatureType _RecSetNatureType;

		[DataMember]
        internal int maxPoolNum = 3000;

        [DataMember]
        internal bool _IsEmWeakTypePool = false;
    }
}
