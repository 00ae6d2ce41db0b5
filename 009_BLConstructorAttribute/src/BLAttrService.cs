/*
 * Answers metadata queries for one product line: field attributes per record set, and the
 * record-set rules read from the field and recset settings. GetAttributeSet keeps a static cache
 * per product line and set name, shared by all instances and guarded by one lock, so each set is
 * deserialized at most once. GetFieldAttribute builds on that cache. The other methods read
 * FieldSetting or RecsetSetting on each call and reshape their lists into maps or lists keyed by
 * recset name. They return an empty map or list when the settings list is null.
 */
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BL.Constructor.Attribute
{
    public class BLAttrService
    {
        private static readonly Dictionary<PACType, Dictionary<string, FieldAttribute>> Cache = new Dictionary<PACType, Dictionary<string, FieldAttribute>>();
        private static readonly object lockObj = new object();
        private readonly PACType _curPac;

        private readonly IRFHandlerFactory _rfHandlerFactory;

        public BLAttrService(PACType pacType)
        {
            _curPac = pacType;
            // The factory comes from the global container, so it must be registered there before
            // this service is created.
            _rfHandlerFactory = DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();
        }

        public FieldAttribute GetAttributeSet(string setName)
        {
            // Null and empty names are both rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(setName))
            {
                throw new ArgumentNullException("setName");
            }

            // Built on every call but only used to deserialize on a cache miss; a cache hit
            // replaces it with the cached object.
            var attr = new FieldAttribute(_curPac, _rfHandlerFactory);
            lock (lockObj)
            {
                if (!Cache.ContainsKey(_curPac))
                {
                    Cache.Add(_curPac, new Dictionary<string, FieldAttribute>());
                }

                if (Cache[_curPac].ContainsKey(setName))
                {
                    attr = Cache[_curPac][setName];
                }
                else
                {
                    // DeserializeFrom can return null, and that null is cached too. A set with no
                    // resource is therefore not searched for again, and every later call for it
                    // returns null.
                    var newAttr = attr.DeserializeFrom(setName);
                    attr = newAttr;
                    Cache[_curPac].Add(setName, newAttr);
                }

            }

            return attr;
        }


        public CPField GetFieldAttribute(string setName, string fieldUITag)
        {
            var recSetAttr = GetAttributeSet(setName);

            // Null when the set has no attributes or no field list. Otherwise it is the field
            // whose UI tag matches, or null.
            return recSetAttr?.Fields == null ? null : recSetAttr.Get(fieldUITag);
        }

        public Dictionary<string, List<string>> GetMandatoryFields()
        {
            var mandatoryFieldMap = new Dictionary<string, List<string>>();
            var mandatoryFields = FieldSetting.GetFieldSettings(_curPac, _rfHandlerFactory)
                .MandatoryFields;

            if (mandatoryFields == null)
                return mandatoryFieldMap;

            // Groups field names by recset in input order. For example, entries (A,f1), (B,g1),
            // (A,f2) give {A: [f1, f2], B: [g1]}.
            foreach (var field in mandatoryFields)
            {
                if (mandatoryFieldMap.ContainsKey(field.RecsetName))
                {
                    mandatoryFieldMap[field.RecsetName].Add(field.FieldName);
                }
                else
                {
                    var fields= new List<string>();
                    fields.Add(field.FieldName);
                    mandatoryFieldMap.Add(field.RecsetName, fields);
                }
            }
            return mandatoryFieldMap;
        }

        public List<string> GetMandatoryRecsets()
        {
            var mandatorySets = RecsetSetting.GetRecsetSettings(_curPac).MandatorySets;
            var mandatoryRecsets = new List<string>();
            if (mandatorySets == null)
                return mandatoryRecsets;

            // A recset listed twice appears twice in the result.
            foreach (var mandaorySet in mandatorySets)
            {
                mandatoryRecsets.Add(mandaorySet.RecsetName);
            }
            return mandatoryRecsets;
        }

        public Dictionary<string, List<string>> GetDependSetMap()
        {
            var dependSets = RecsetSetting.GetRecsetSettings(_curPac).DependSets;
            
            var dependSetMap = new Dictionary<string, List<string>>();
            if (dependSets == null)
                return dependSetMap;

            foreach (var item in dependSets)
            {
                // Several entries for one recset are merged by appending the later lists to the
                // first one.
                if (dependSetMap.ContainsKey(item.RecsetName))
                {
                    dependSetMap[item.RecsetName].AddRange(item.DependSetsList);
                }
                else
                {
                   dependSetMap.Add(item.RecsetName, item.DependSetsList);
                }
            }
            return dependSetMap;
        }

        public Dictionary<string, List<string>> GetMutexSetMap()
        {
            var mutexSets = RecsetSetting.GetRecsetSettings(_curPac).MutexSets;

            var mutexSetMap = new Dictionary<string, List<string>>();
            if (mutexSets == null)
                return mutexSetMap;

            foreach (var item in mutexSets)
            {
                // Entries are merged the same way as in GetDependSetMap.
                if (mutexSetMap.ContainsKey(item.RecsetName))
                {
                    mutexSetMap[item.RecsetName].AddRange(item.MutexSetsList);
                }
                else
                {
                    mutexSetMap.Add(item.RecsetName, item.MutexSetsList);
                }
            }
            return mutexSetMap;
        }

        public bool GetRecsetIsSharePoolNumber(string setName)
        {
            var weakTypePoolShareSets = RecsetSetting.GetRecsetSettings(_curPac).WeakTypePoolShareSets;
            if ( weakTypePoolShareSets == null || !weakTypePoolShareSets.Any())
                return false;

            // Returns true as soon as any weak-type pool share entry names this recset, compared
            // case-sensitively.
            foreach (var item in weakTypePoolShareSets)
            {
                if (item.RecsetName == setName)
                    return true;
            }
            return false;
        }

        public List<ShareRecNumSetDesc> GetShareRecNumSets()
        {
             // Returned as is, so the result may be null.
             return  RecsetSetting.GetRecsetSettings(_curPac).ShareRecNumSets;
        }

        public Dictionary<string, string> GetSetTypeFieldMap()
        {
            var setTypeFields = FieldSetting.GetFieldSettings(_curPac, _rfHandlerFactory).SetTypeFields;

            var newTypeFieldMap = new Dictionary<string, string>();
            if (setTypeFields != null)
                setTypeFields.ForEach(x =>
                {
                    // Dictionary.Add throws ArgumentException if two type-field entries share a
                    // recset name.
                    newTypeFieldMap.Add(x.RecsetName, x.TypeFieldName);
                });

            return newTypeFieldMap;
        }
    }
}
