/*
 * Holds alias maps and the field collection loaded from XML. An Alias upper-cases its name and map
 * on assignment and lists MapItems, each of which rebuilds a combined condition string whenever
 * one of its parts changes. AliasMap overrides equality and bases its hash on the first alias's
 * name and the alias count. Fields mirrors Recordsets: it keeps a list of Field plus a
 * NonSerialized name index, rebuilt on list assignment, Add and OnDeserialization, and Init must
 * come before Add, Exists or Get.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BL.Constructor.ModelTiering
{
    public class AliasMap
    {
        [XmlElement("Alias")]
        public List<Alias> Alias { get; set; }

        /// <summary>
        /// A null or empty list hashes to 0. Otherwise the first alias's name goes through
        /// Engine.HashCode.CalculateHashCode, and the result is XORed with the count.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            if ((this.Alias != null) && (this.Alias.Any()))
            {
                Engine.HashCode.CalculateHashCode(this.Alias[0].name, out hash);
                hash ^= this.Alias.Count;
            }

            return hash;
        }

        public override bool Equals(object obj)
        {
            var other = obj as AliasMap;

            if (other == null)
            {
                return false;
            }

            // A map with a list never equals one without. Two maps without lists are equal, and
            // lists of different lengths are unequal before any names are compared.
            if ((this.Alias != null) && other.Alias != null)
            {
                if (this.Alias.Count != other.Alias.Count)
                {
                    return false;
                }

                // Go find equals between lists of items
                // Right now assumption is the first element is enough to determine uniqueness
                for (int i = 0; i < this.Alias.Count; i++)
                {
                    if (!this.Alias[0].name.Equals(other.Alias[0].name))
                    {
                        return false;
                    }
                }

                return true;
            }
            else if ((this.Alias == null) && (other.Alias == null))
            {
                return true;
            }

            return false;
        }
    }

    public class Alias
    {
        [NonSerialized]
        private string _name;
        [NonSerialized]
        private string _map;

        [XmlAttributeAttribute("description")]
        public string description { get; set; }

        [XmlAttributeAttribute("name")]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                // Upper-cased with the invariant culture, so names that differ only in case are
                // stored identically; a null value makes ToUpperInvariant throw
                // NullReferenceException.
                _name = value.ToUpperInvariant();
            }
        }

        [XmlAttributeAttribute("map")]
        public string map
        {
            get
            {
                return _map;
            }
            set
            {
                _map = value.ToUpperInvariant();
            }
        }

        /// <summary>
        /// The map attribute and the child elements named map bind to different properties: the
        /// string map and the list maps.
        /// </summary>
        [XmlElement("map")]
        public List<MapItem> maps { get; set; }
    }

    public class MapItem
    {
        [NonSerialized]
        private string _vercondition;
        [NonSerialized]
        private string _value;
        [NonSerialized]
        private string _familycondition;
        [NonSerialized]
        private string _fullCondition;

        [XmlAttributeAttribute("vercondition")]
        public string vercondition
        {
            get
            {
                return _vercondition;
            }
            set
            {
                // Every part is upper-cased before it is stored, so assigning null throws here,
                // unlike MTFSetting, which passes null through.
                _vercondition = value.ToUpperInvariant();

                RegenerateFullCondition();
            }
        }

        [XmlAttributeAttribute("value")]
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value.ToUpperInvariant();

                RegenerateFullCondition();
            }
        }

        [XmlAttributeAttribute("familycondition")]
        public string familycondition
        {
            get
            {
                return _familycondition;
            }
            set
            {
                _familycondition = value.ToUpperInvariant();

                RegenerateFullCondition();
            }
        }

        /// <summary>
        /// Unlike MTFSetting, vercondition is appended without parentheses, while familycondition
        /// and value are wrapped; each part is followed by " $$ ", and the trailing separator is
        /// stripped at the end. For example, vercondition "v1" and familycondition "f" give "V1 $$
        /// (F) $$ ", which is trimmed to "V1 $$ (F)". When value is the only part, it is stored
        /// bare.
        /// </summary>
        private void RegenerateFullCondition()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(_vercondition))
            {
                sb.Append(_vercondition);
                sb.Append(" $$ ");
            }
            if (!string.IsNullOrEmpty(_familycondition))
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "({0})", _familycondition);
                sb.Append(" $$ ");
            }
            if (!string.IsNullOrEmpty(_value))
            {
                if (sb.Length > 0)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "({0})", _value);
                    sb.Append(" $$ ");
                }
                else
                {
                    _fullCondition = _value;
                    return;
                }
            }

            _fullCondition = sb.ToString().Trim().TrimEnd(new char[] { '$' }).Trim();
        }

        /// <summary>
        /// Null until a setter runs, and empty when every part is empty.
        /// </summary>
        public string FullCondition
        {
            get
            {
                return _fullCondition;
            }
        }
    }
       
    //Fields
    [XmlRootAttribute(Namespace = "http://www.ralromex.com/mtf/Fields")]
    public class Fields : IDeserializationCallback
    {
        [NonSerialized]
        private System.Collections.Generic.List<Field> _field;

        /// <summary>
        /// Name index over _field. As in Recordsets, the first field with a given name is the one
        /// indexed.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, Field> _lookupFieldMap;


        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public System.Collections.Generic.List<Field> Field
        {
            get
            {
                return _field;
            }

            set
            {
                _field = value;

                // Rebuilt on each assignment; a null list makes the loop in the helper throw.
                this._lookupFieldMap = new Dictionary<string, Field>();
                UpdateLookupRecordsetMap(value);
            }
        }

        /// <summary>
        /// Keys are field names as stored, interned but not upper-cased, so lookups are
        /// case-sensitive. A field with a null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        private void UpdateLookupRecordsetMap(List<Field> fields)
        {
            foreach (var field in fields)
            {
                if (!this._lookupFieldMap.ContainsKey(field.name))
                {
                    this._lookupFieldMap.Add(field.name, field);
                }
            }
        }

        public void Init()
        {
            Field = new List<Field>();
        }

        /// <summary>
        /// Appends the input's fields and indexes only names not already present. _field must
        /// already have been set by Init or by assignment.
        /// </summary>
        public void Add(Fields input)
        {
            _field.AddRange(input.Field);
            UpdateLookupRecordsetMap(input.Field);
        }

        public bool Exists(string name)
        {
            return this._lookupFieldMap.ContainsKey(name);
        }

        /// <summary>
        /// Returns null for an unknown name.
        /// </summary>
        public Field Get(string name)
        {
            Field retField;
            if (this._lookupFieldMap.TryGetValue(name, out retField))
            {
                return retField;
            }

            return null;
        }

        /// <summary>
        /// Restores the NonSerialized index from _field after deserialization; _field must already
        /// be set, or the loop throws.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            this._lookupFieldMap = new Dictionary<string, Field>();
            UpdateLookupRecordsetMap(_field);
        }
    }
}
