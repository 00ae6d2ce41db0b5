/*
 * Holds the field attributes of one record set: a list of CPField entries plus a lookup by UI tag
 * that answers Exists and Get. DeserializeFrom finds the set's resource in the attribute manifest
 * of the common repository and loads a new FieldAttribute from it. The lookup is kept in step with
 * the list by the Fields setter, Add and OnDeserialization. Fields must be set, or Init called,
 * before Add.
 */
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BL.Constructor.Attribute
{

    [Serializable]
    [XmlInclude(typeof(CPField))]
    [XmlInclude(typeof(OriginalVersion))]
    public class FieldAttribute : IDeserializationCallback
    {
        private readonly IRFHandlerFactory _rfHandlerFactory;
        private List<CPField> _fields;

        /// <summary>
        /// Not serialized, so it has to be rebuilt after loading. When UI tags repeat, only the
        /// first field is in the map, while the list keeps all of them.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, CPField> _lookupFieldMap;

        public List<CPField> Fields
        {
            get { return _fields; }
            // Replacing the list discards the old map. The new list must not be null, since
            // UpdateLookupFieldMap enumerates it.
            set
            {
                _fields = value;
                _lookupFieldMap = new Dictionary<string, CPField>();
                UpdateLookupFieldMap(value);
            }
        }

        private void UpdateLookupFieldMap(List<CPField> fields)
        {
            foreach (var item in fields)
            {
                if (!_lookupFieldMap.ContainsKey(item.UITag))
                {
                    _lookupFieldMap.Add(item.UITag, item);
                }
            }
        }

        public void Init()
        {
            Fields = new List<CPField>();
        }

        /// <summary>
        /// Adds items from the input dictionary
        /// </summary>
        public void Add(FieldAttribute input)
        {
            // Fields from input whose UI tag is already present stay in the list but do not
            // replace the mapped field.
            Fields.AddRange(input.Fields);
            UpdateLookupFieldMap(input.Fields);
        }

        /// <summary>
        /// Returns true if field name is in the dictionary
        /// </summary>
        /// <param name="name">The field name</param>
        public bool Exists(string name)
        {
            return _lookupFieldMap.ContainsKey(name);
        }

        /// <summary> Gets the Field information from the dictionary. It is used in the calculation tree execution.
        /// </summary>
        public CPField Get(string name)
        {
            // Returns null rather than throwing for an unknown name.
            if (_lookupFieldMap.TryGetValue(name, out var value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Called after binary deserialization, when the non-serialized map has not been built.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            _lookupFieldMap = new Dictionary<string, CPField>();
            UpdateLookupFieldMap(_fields);
        }

        /// <summary>
        /// Builds a manifest filter. For the keyword "Common.Radios" it matches any entry
        /// containing ".Common.Radios.", so the name must sit between dots.
        /// </summary>
        [NonSerialized]
        private readonly Func<string, Func<string, bool>> stringContainer = keyword => str => str.Contains($".{keyword}.");

        private PACType _curPac;

        [NonSerialized]
        private readonly Utility utility;

        private FieldAttribute()
        {
        }

        public FieldAttribute(PACType pacType, IRFHandlerFactory rfHandlerFactory)
        {
            _curPac = pacType;
            _rfHandlerFactory = rfHandlerFactory;
            utility = new Utility(pacType, rfHandlerFactory);
        }

        public FieldAttribute DeserializeFrom(string setName)
        {
            var manifest = _rfHandlerFactory.GetCommonRepositoryManager().GetManifest(BL.Utility.MetaDataType.AttrMetadata);
            // These five shared sets are stored under a prefix: ASTRO25, SLTE and IP100S use
            // "Common.", NXR uses "PCR.", and other product lines keep the bare name.
            if ( new List<string>(){"VirtualRadioModel", "VirtualRadioOptions","ExtendedFields", "DeviceInfo", "Radios" }.Contains(setName))
            {
                if (_curPac ==  PACType.ASTRO25 || _curPac == PACType.SLTE || _curPac == PACType.IP100S)
                {
                    setName = "Common." + setName;
                }
                else if (_curPac == PACType.NXR)
                {
                    setName = "PCR." + setName;
                }
            }
            // Two or more manifest entries matching the same name is treated as an error rather
            // than picking one.
            if (manifest.Count(stringContainer(setName)) > 1)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "SetName {0} is not unique", setName));
            }

            var resourceName = manifest.FirstOrDefault(stringContainer(setName));
            // No matching entry gives null, as does a resource that loads as null.
            if (string.IsNullOrEmpty(resourceName))
                return null;
            var theAttr = _rfHandlerFactory.GetCommonRepositoryManager().GetResourceData<FieldAttribute>(resourceName);
            if(theAttr == null)
                return null;
            // The product line of this instance replaces whatever value was loaded.
            theAttr._curPac = _curPac;
            return theAttr;
        }
    }
}
