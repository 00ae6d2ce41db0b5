/*
 * Two bags that build the pseudo fields of a pseudo record from a reference field, only on first
 * use and again whenever RefField.Value changes. PeudoFieldsBag uses a fixed list of name pairs
 * and can first follow a chain of reference field names starting at RefField, so that the fields
 * are built against the last field in that chain. MultiTypeTargetPeudoFieldsBag chooses its list
 * of name pairs by the type of the set currently referenced. Both keep the last value they saw and
 * a built flag, and leave the actual creation to BuildFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// PeudoFieldsBag is used to create PeudoFields for PeudoRecord.
    /// </summary>
    class PeudoFieldsBag : PeudoFieldsBagBase
    {
        private readonly List<KeyValuePair<string, bool>> _fieldNameList;
        private string _lastRefFieldValue;
        private bool _fieldsBuilt;
        /// <summary>
        /// Null when the shorter constructor is used, in which case no chain is followed.
        /// </summary>
        private readonly List<string> _nextRefFieldNameList;

        public PeudoFieldsBag(bool isTelePort,bool isLockConfig, IRefField refField, List<KeyValuePair<string, bool>> fieldNameList)
            : base(isTelePort, isLockConfig, refField)
        {
            _fieldNameList = fieldNameList;
        }

        public PeudoFieldsBag(bool isTelePort, bool isLockConfig, IRefField refField, List<string> nextReferFieldChain,
                              List<KeyValuePair<string, bool>> fieldNameList)
            : base(isTelePort, isLockConfig, refField)
        {
            _fieldNameList = fieldNameList;
            _nextRefFieldNameList = nextReferFieldChain;
        }

        protected override void BuildFieldsIfNeeded()
        {
            // Fields are rebuilt only when the referenced value changes; the first call always
            // builds because nothing has been built yet.
            if (!_fieldsBuilt || _lastRefFieldValue != RefField.Value)
            {
                _fieldsBuilt = true;
                _lastRefFieldValue = RefField.Value;
                IRefField nextReferField = null;
                if (_nextRefFieldNameList != null)
                {
                    // Each name is resolved from the field found by the step before it. A chain of
                    // "A" then "B" calls GetRefField(RefField, "A") and then GetRefField on that
                    // result with "B". A null result makes the next step start from RefField
                    // again.
                    for (int index = 0; index < _nextRefFieldNameList.Count; index++)
                    {
                        IRefField fieldDepent = RefField;
                        if (nextReferField != null)
                        {
                            fieldDepent = nextReferField;
                        }
                        string fieldName = _nextRefFieldNameList[index];
                        nextReferField = GetRefField(fieldDepent, fieldName);
                    }
                }

                // A missing chain, an empty one, or a null final link all make the fields build
                // against RefField itself.
                if (nextReferField == null)
                {
                    nextReferField = RefField;
                }

                // Only the names from the pairs are passed as the list of fields the pseudo fields
                // refer to.
                List<string> fieldsReferedByPeudo = _fieldNameList.Select(rc => rc.Key).ToList();
                BuildFields(_fieldNameList, fieldsReferedByPeudo, nextReferField);
            }
        }


    }
    class MultiTypeTargetPeudoFieldsBag : PeudoFieldsBagBase
    {
        /// <summary>
        /// Maps each referenced set type to the name pairs used for it.
        /// </summary>
        private readonly Dictionary<string, List<KeyValuePair<string, bool>>> _fieldNameDic;
        private readonly List<string> _newFieldNameList;
        private string _lastRefFieldValue;
        private bool _fieldsBuilt;

        public MultiTypeTargetPeudoFieldsBag(bool isTelePort,bool isLockConfig, IRefField refField,
                                             Dictionary<string, List<KeyValuePair<string, bool>>> fieldNameDic,
                                             List<string> newFieldNameList)
            : base(isTelePort,isLockConfig, refField)
        {
            _fieldNameDic = fieldNameDic;
            _newFieldNameList = newFieldNameList;
        }

        protected override void BuildFieldsIfNeeded()
        {
            // Follows the same rebuild rule as PeudoFieldsBag.
            if (!_fieldsBuilt || _lastRefFieldValue != RefField.Value)
            {
                _fieldsBuilt = true;
                _lastRefFieldValue = RefField.Value;                
                // Stays empty when no set type is referenced or the type has no entry, and
                // BuildFields still runs with no names.
                List < KeyValuePair<string, bool>> fieldNames = new List<KeyValuePair<string, bool>>();
                if (!String.IsNullOrEmpty(RefField.CurReferSetType) && _fieldNameDic.ContainsKey(RefField.CurReferSetType))
                {
                    fieldNames = _fieldNameDic[RefField.CurReferSetType];
                }
                // Unlike PeudoFieldsBag, the referenced-name list here is the fixed one given to
                // the constructor, not one derived from the pairs.
                BuildFields(fieldNames, _newFieldNameList, RefField);
            }
        }
    }
}
