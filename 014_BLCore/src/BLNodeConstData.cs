/*
 * Holds the per-node data shared by node instances: display flags, names, product family, tier-out
 * hints and constraint lookups. All of it is marked for data-contract and binary serialization,
 * with object references preserved. Constraint methods live in two separate stores: the ConsData
 * pair list, which is set and read whole through its property, and a dictionary keyed by node
 * name. That dictionary is reached only through GetOrCreateConsMethods, GetConsMethods and
 * ContainsConstraintsFor. Nothing here copies entries between the two stores, so filling one
 * leaves the other unchanged, and the remaining members are plain fields behind get/set properties
 * with no checks.
 */
namespace BL.Core
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Core.Interface;

    /// <summary>
    /// Static Data of BLNode
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class BLNodeConstData
    {
        [DataMember]
        private String _name = String.Empty;
        /// <summary>
        /// Visible, Applicable and PackPBAUsed start true, while the other flags start false, so a
        /// freshly built instance counts as visible and applicable until told otherwise.
        /// </summary>
        [DataMember]
        private bool _visible = true;
        [DataMember]
        private bool _applicable = true;
        [DataMember]
        private bool _packPBAUsed = true;
        [DataMember]
        private bool _isVirtual = false;
        [DataMember]
        private bool _isRadioSpecific = false;
        [DataMember]
        private String _uiName = String.Empty;
        [DataMember]
        private ProductFamily _usedProductFamily;
        [DataMember]
        Dictionary<String, List<ConsMethodInfo>> _consDataHighPerformance = new Dictionary<String, List<ConsMethodInfo>>();
        /// <summary>
        /// Starts null rather than empty, so readers of ConsData must handle a missing list.
        /// </summary>
        [DataMember]
        private IList<KeyValuePair<String, ConsMethodInfo>> _consData = null;
        /// <summary>
        /// Also null until assigned through SenstiveDepSet.
        /// </summary>
        [DataMember]
        private List<String> _senstiveDepSet = null;
        [DataMember]
        private string _originalVersion = String.Empty;
        [DataMember]
        private Boolean _possibleFamilyTieredOut = false;
        [DataMember]
        private Boolean _possibleMVOStaticTieredOut = false;
        [DataMember]
        private Boolean _possibleMVOTieredOutOnlyByOptions = false;
        /// <summary>
        /// Unlike the neighbouring flags it has no initializer, so it starts at the default false.
        /// </summary>
        [DataMember]
        private bool _tieredOut;
        [DataMember]
        private Boolean _bTriggerSensitive = false;

        /// <summary>
        /// Name of node
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Whether is visible
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Whether applicable in html
        /// </summary>
        public bool Applicable
        {
            get { return _applicable; }
            set { _applicable = value; }
        }

        /// <summary>
        /// Whether Pba used
        /// </summary>
        public bool PackPBAUsed
        {
            get { return _packPBAUsed; }
            set { _packPBAUsed = value; }
        }

        /// <summary>
        /// not used
        /// </summary>
        public bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        /// <summary>
        /// not used
        /// </summary>
        public bool IsRadioSpecific
        {
            get { return _isRadioSpecific; }
            set { _isRadioSpecific = value; }
        }

        /// <summary>
        /// Ui name
        /// </summary>
        public String UIName
        {
            get { return _uiName; }
            set { _uiName = value; }
        }

        /// <summary>
        /// product family
        /// </summary>
        public ProductFamily UsedProductFamily
        {
            get { return _usedProductFamily; }
            set { _usedProductFamily = value; }
        }

        /// <summary>
        /// Constraints contained by this node
        /// </summary>
        public IList<KeyValuePair<String, ConsMethodInfo>> ConsData
        {
            get { return _consData; }
            set { _consData = value; }
        }

        /// <summary>
        /// Dependent nodes
        /// </summary>
        public List<String> SenstiveDepSet
        {
            get { return _senstiveDepSet; }
            set { _senstiveDepSet = value; }
        }

        /// <summary>
        /// Whether maybe tiered out
        /// </summary>
        public Boolean PossibleFamilyTieredOut
        {
            get { return _possibleFamilyTieredOut; }
            set { _possibleFamilyTieredOut = value; }
        }

        /// <summary>
        /// Whether maybe tiered out by mvo constraint
        /// </summary>
        public Boolean PossibleMVOStaticTieredOut
        {
            get { return _possibleMVOStaticTieredOut; }
            set { _possibleMVOStaticTieredOut = value; }
        }

        /// <summary>
        /// Whether maybe tiered out by option
        /// </summary>
        public Boolean PossibleMVOTieredOutOnlyByOptions
        {
            get { return _possibleMVOTieredOutOnlyByOptions; }
            set { _possibleMVOTieredOutOnlyByOptions = value; }
        }

        /// <summary>
        /// Media Tieredout status
        /// </summary>
        public bool TieredOut
        {
            get { return _tieredOut; }
            set { _tieredOut = value; }
        }

        /// <summary>
        /// original version
        /// </summary>
        public string OriginalVersion
        {
            get { return _originalVersion; }
            set { _originalVersion = value; }
        }

        /// <summary>
        /// Whether is trigger sensitive
        /// </summary>
        public Boolean BTriggerSensitive
        {
            get
            {
                return _bTriggerSensitive;
            }
            set
            {
                _bTriggerSensitive = value;
            }
        }

        /// <summary>
        /// Add constraint and name method
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public List<ConsMethodInfo> GetOrCreateConsMethods(String nodeName)
        {
            // Null and empty names are refused with ArgumentNullError before any lookup, so this
            // method never adds an empty key to the map.
            if (String.IsNullOrEmpty(nodeName))
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNullError, "nodeName");
            }
            List<ConsMethodInfo> outValue;
            // On a miss an empty list is stored under the name and returned, and later calls
            // return that same instance. Example: the first call with "A" creates and stores an
            // empty list, the caller adds two methods to it, and a second call with "A" returns
            // that list holding both.
            if (!_consDataHighPerformance.TryGetValue(nodeName, out outValue))
            {
                outValue = new List<ConsMethodInfo>();
                _consDataHighPerformance[nodeName] = outValue;
            }
            return outValue;
        }

        /// <summary>
        /// Get constraint methods of name
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public IReadOnlyList<ConsMethodInfo> GetConsMethods(String nodeName)
        {
            List<ConsMethodInfo> outValue;
            // Unlike GetOrCreateConsMethods this never adds an entry and does not check the name,
            // so a null name reaches Dictionary.TryGetValue, which throws ArgumentNullException.
            if (_consDataHighPerformance.TryGetValue(nodeName, out outValue))
            {
                // The stored list itself is returned under a read-only interface, not a copy, so
                // later additions through GetOrCreateConsMethods show up in it.
                return outValue;
            }
            // Callers get null, not an empty list, for a name with no entry.
            return null;
        }

        /// <summary>
        /// Whether contains passed node
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public bool ContainsConstraintsFor(string nodeName)
        {
            List<ConsMethodInfo> outValue;
            // Null or empty names return false instead of throwing.
            if (!String.IsNullOrEmpty(nodeName) && _consDataHighPerformance.TryGetValue(nodeName, out outValue))
            {
                // A name registered through GetOrCreateConsMethods but never given a method has an
                // empty list and still yields false.
                return outValue.Count > 0;
            }
            return false;
        }
    }
}
