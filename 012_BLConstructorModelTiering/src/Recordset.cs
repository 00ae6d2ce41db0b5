/*
 * Loads recordset definitions from XML and gives access to them by name. Recordsets keeps the list
 * as read, along with a dictionary from name to Recordset. The dictionary is rebuilt whenever the
 * list is replaced, extended by Add, or restored through OnDeserialization, and because it is
 * marked NonSerialized it is always rebuilt from the list. Each Recordset carries a name, a
 * display name and optional sections for visibility, record counts, and default, new and reset
 * records, most of them wrappers around lists of MTFSetting. Init or a list assignment must come
 * before Add, Exists or Get, because those use the list and the map without null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace BL.Constructor.ModelTiering
{
    //Recordsets
    [XmlRootAttribute(Namespace = "http://www.ralromex.com/mtf/RecordSets")]
    public class Recordsets: IDeserializationCallback
    {
        [NonSerialized]
        private List<Recordset> _recordset;

        /// <summary>
        /// Name index over _recordset. When names repeat, the first recordset with that name is the
        /// one indexed, while the list keeps all of them.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, Recordset> _lookupRecordsetMap;


        [System.Xml.Serialization.XmlElementAttribute("Recordset")]
        public List<Recordset> Recordset
        {
            get
            {
                return _recordset;
            }

            set
            {
                _recordset = value;

                // A fresh map is built on every assignment so that entries from a previous list
                // cannot linger; a null list makes the loop in the helper throw.
                this._lookupRecordsetMap = new Dictionary<string, Recordset>();
                UpdateLookupRecordsetMap(value);
            }
        }

        /// <summary>
        /// Adds only names that are not yet indexed, so earlier entries win. For example, adding A,
        /// B, then A again indexes the first A, and Get("A") returns it even though both are in the
        /// list. A recordset with a null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        private void UpdateLookupRecordsetMap(List<Recordset> recordsets)
        {
            foreach (var recordset in recordsets)
            {
                if (!this._lookupRecordsetMap.ContainsKey(recordset.name))
                {
                    this._lookupRecordsetMap.Add(recordset.name, recordset);
                }
            }
        }

        /// <summary>
        /// Starts an empty collection through the property setter, so the map exists as well and
        /// Add can follow.
        /// </summary>
        public void Init()
        {
            this.Recordset = new List<Recordset>();
        }

        /// <summary>
        /// Merges another loaded collection: its recordsets are appended to this list, and only
        /// their new names are indexed, so a name already present keeps pointing at this
        /// collection's recordset. input.Recordset must not be null.
        /// </summary>
        public void Add(Recordsets input)
        {
            _recordset.AddRange(input.Recordset);
            UpdateLookupRecordsetMap(input.Recordset);
        }

        /// <summary>
        /// Lookups use the dictionary's default case-sensitive string comparison, and names are
        /// stored as read, without upper-casing.
        /// </summary>
        public bool Exists(string name)
        {
            return this._lookupRecordsetMap.ContainsKey(name);
        }

        /// <summary>
        /// Returns null rather than throwing when the name is unknown, so callers can test the
        /// result instead of calling Exists first.
        /// </summary>
        public Recordset Get(string name)
        {
            Recordset retRecordset;
            if (this._lookupRecordsetMap.TryGetValue(name, out retRecordset))
            {
                return retRecordset;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the NonSerialized name map from _recordset after deserialization; _recordset
        /// must already be set, or the loop over it throws.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            this._lookupRecordsetMap = new Dictionary<string, Recordset>();
            UpdateLookupRecordsetMap(_recordset);
        }
    }

    /// <summary>
    /// Plain data holder: every property just stores and returns its backing field, with no
    /// interning or upper-casing, unlike Field. Unset sections remain null.
    /// </summary>
    public class Recordset
    {
        private string _name;
        private string _ui_name;
        private RecordsetVisibility _recordsetVisibility;
        private MaxRecords _maxRecords;
        private MinRecords _minRecords;
        private DefaultRecords _defaultRecords;
        private MaxpoolRecords _maxpoolRecords;
        private RecsetResetToDefaultRecords _recsetResetToDefaultRecords;
        private NewRecords _newRecords;
        private NewRecordPerRecords _newRecordPerRecords;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ui_name
        {
            get
            {
                return this._ui_name;
            }
            set
            {
                this._ui_name = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RecordsetVisibility")]
        public RecordsetVisibility RecordsetVisibility
        {
            get
            {
                return this._recordsetVisibility;
            }
            set
            {
                this._recordsetVisibility = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MaxRecords")]
        public MaxRecords MaxRecords
        {
            get
            {
                return this._maxRecords;
            }
            set
            {
                this._maxRecords = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MinRecords")]
        public MinRecords MinRecords
        {
            get
            {
                return this._minRecords;
            }
            set
            {
                this._minRecords = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DefaultRecords")]
        public DefaultRecords DefaultRecords
        {
            get
            {
                return this._defaultRecords;
            }
            set
            {
                this._defaultRecords = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MaxpoolRecords")]
        public MaxpoolRecords MaxpoolRecords
        {
            get
            {
                return this._maxpoolRecords;
            }
            set
            {
                this._maxpoolRecords = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NewRecords")]
        public NewRecords NewRecords
        {
            get
            {
                return this._newRecords;
            }
            set
            {
                this._newRecords = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NewRecordPerRecords")]
        public NewRecordPerRecords NewRecordPerRecords
        {
            get
            {
                return this._newRecordPerRecords;
            }
            set
            {
                this._newRecordPerRecords = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("RecsetResetToDefaultRecords")]
        public RecsetResetToDefaultRecords RecsetResetToDefaultRecords
        {
            get
            {
                return this._recsetResetToDefaultRecords;
            }
            set
            {
                this._recsetResetToDefaultRecords = value;
            }
        }

    }

    public class DefaultRecords
    {      
        [System.Xml.Serialization.XmlElementAttribute("DefaultRecord")]
        public List<MTFSetting> DefaultRecord
        {
            get;
            set;
        }
    }

    public class MaxpoolRecords
    {        

        [System.Xml.Serialization.XmlElementAttribute("MaxpoolRecord")]
        public List<MTFSetting> MaxpoolRecord
        {
            get;
            set;
        }
    }

    public class MaxRecords
    {

        [System.Xml.Serialization.XmlElementAttribute("MaxRecord")]
        public List<MTFSetting> MaxRecord
        {
            get;
            set;
        }

    }

    public class MinRecords
    {
        [System.Xml.Serialization.XmlElementAttribute("MinRecord")]
        public List<MTFSetting> MinRecord
        {
            get;
            set;
        }
    }

    /// <summary>
    /// number identifies the record that the NewRecord settings apply to. The XML element is named
    /// NewRecord, while the property is NewRecordPerRecordNewRecord.
    /// </summary>
    public class NewRecordPerRecord
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int number
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("NewRecord")]
        public List<MTFSetting> NewRecordPerRecordNewRecord
        {
            get;
            set;
        }
    }

    public class NewRecordPerRecords
    {

        [System.Xml.Serialization.XmlElementAttribute("NewRecordPerRecord")]
        public List<NewRecordPerRecord> NewRecordPerRecord
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The element name NewRecord is used both here and in NewRecordPerRecord, and each class maps
    /// it to its own list property.
    /// </summary>
    public class NewRecords
    {
        [System.Xml.Serialization.XmlElementAttribute("NewRecord")]
        public List<MTFSetting> NewRecordsNewRecord
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has the same shape as Visibility in Field.cs: the default attribute becomes Default, which
    /// is false when the attribute is missing.
    /// </summary>
    public class RecordsetVisibility
    {
        [System.Xml.Serialization.XmlElementAttribute("RecordsetIsVisible")]
        public List<MTFSetting> RecordsetIsVisible { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("default")]
        public bool Default { get; set; }
    }

    /// <summary>
    /// Reuses RecsetResetToDefaultRecord from Field.cs, so its option values are upper-cased and
    /// interned on load.
    /// </summary>
    public class RecsetResetToDefaultRecords
    {
        [System.Xml.Serialization.XmlElementAttribute("RecsetResetToDefaultRecord")]
        public List<RecsetResetToDefaultRecord> RecsetResetToDefaultRecord
        {
            get;
            set;
        }
    }
}
