/*
 * Holds the serializable settings of a field with a comparable value type: key-field flags,
 * editability and protection flags, range forcing, default values and value-choice data. The only
 * logic is the DefaultValue property, which wraps the private _defaultValue. DataContract with
 * IsReference keeps object identity, so an instance shared within a graph round-trips as one
 * object.
 */
using System;

namespace BL.Core
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class BLFieldConstData<T> where T : IComparable<T>
    {
        [System.Runtime.Serialization.DataMember]
        public bool _AskProtected;

        [System.Runtime.Serialization.DataMember]
        public bool _Editable = true;

        [System.Runtime.Serialization.DataMember]
        public string _ExpanderName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _forceValueInRange;

        [System.Runtime.Serialization.DataMember]
        public bool _isKeyField { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _isKeyFieldDefault;

        [System.Runtime.Serialization.DataMember]
        public bool _IsLimitedKeyField { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _IsMVODynamic { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _IsForceMVODynamic { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _IsPossbileMVODynamic { get; set; }

        /// <summary>
        /// Maps an integer key to a list of candidate default strings; nothing in this class
        /// interprets the keys.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> _PossbileFPSDefaultValue { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _IsDefaultSensitiveIfTiredOut { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _IsNonCPSField { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _IsNonCPSFieldIfTieredOut { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool _CopyProtected { get; set; }

        /// <summary>
        /// Private but serialized; it is read and written only through DefaultValue, which adds no
        /// checks.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private T _defaultValue;

        /// <summary>
        /// Excluded from serialization, so after a round trip it is null until set again;
        /// tmpLogList below behaves the same way.
        /// </summary>
        [System.NonSerialized]
        public BL.Core.Interface.DefaultDynProperty _defaultDynProperty;

        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.List<string> _PossibleMVODefaultValueList { get; set; }

        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.List<BL.Core.Interface.DefaultValuePerRecordObj> _defaultValuePerRecords { get; set; }

        [System.NonSerialized]
        public System.Collections.Generic.IList<string> tmpLogList;

        /// <summary>
        /// An ordered list rather than a dictionary, so duplicate keys are possible and consumers
        /// that walk it by index see entries in insertion order.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<int, BL.Core.Interface.ValueChoiceInfo>> _valueChoiceMap { get; set; }

        public T DefaultValue
        {
            set { _defaultValue = value; }
            get { return _defaultValue; }
        }

        [System.Runtime.Serialization.DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily _packUsedProductFamily { get; set; }
    }
}
