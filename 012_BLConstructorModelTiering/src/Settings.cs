/*
 * Defines the conditional setting that most other sections are built from, plus the range
 * structures built on it. MTFSetting stores its three condition parts upper-cased and interned.
 * Each of their setters recombines the parts into FullCondition, so the combined text matches the
 * latest parts after any change. RangeSection extends a setting with sub-ranges of numeric bounds,
 * and each sub-range can be flagged for removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BL.Constructor.ModelTiering
{
    [System.SerializableAttribute()]
    public class MTFSetting
    {
        [NonSerialized]
        private string _vercondition;
        [NonSerialized]
        private string _option;
        [NonSerialized]
        private string _familycondition;
        [NonSerialized]
        private string _fullCondition;
        [NonSerialized]
        private string _value;
        
        [XmlAttribute()]
        public string vercondition
        {
            get { return _vercondition; }
            set {
                _vercondition = (value == null) ? null : string.Intern(value.ToUpperInvariant());
                RegenerateFullCondition();
            }
        }

        [XmlAttribute()]
        public string option
        {
            get { return _option; }
            set { 
                _option = (value == null) ? null : string.Intern(value.ToUpperInvariant());
                RegenerateFullCondition();
            }
        }

        [XmlAttribute()]
        public string familycondition
        {
            get { return _familycondition; }
            set {
                _familycondition = (value == null) ? null : string.Intern(value.ToUpperInvariant());
                RegenerateFullCondition();
            }
        }

        /// <summary>
        /// Joins the non-empty parts in the fixed order vercondition, familycondition, option,
        /// regardless of the order in which the setters ran. With two or more parts, each is
        /// parenthesised and the parts are joined by " $$ ": vercondition "v1" and option "a" give
        /// "(V1) $$ (A)". A single part is used bare, and no parts give an empty string.
        /// </summary>
        private void RegenerateFullCondition()
        {
            List<string> conditions = new List<string>();
            if (!string.IsNullOrEmpty(_vercondition))
            {
                conditions.Add(_vercondition);
            }
            if (!string.IsNullOrEmpty(_familycondition))
            {
                conditions.Add(_familycondition);
            }
            if (!string.IsNullOrEmpty(_option))
            {
                conditions.Add(_option);
            }

            if (conditions.Count > 1)
            {
                _fullCondition = string.Intern(string.Join(" $$ ", conditions.ConvertAll<string>(c => FormattableString.Invariant($"({c})"))));
            }
            else if(conditions.Count > 0)
            {
                _fullCondition = conditions[0];
            }
            else
            {
                _fullCondition = string.Empty;
            }
        }
        /// <summary>
        /// Read-only, and null until one of the three condition setters runs, since only
        /// RegenerateFullCondition assigns it. Value has no effect on it.
        /// </summary>
        public string FullCondition
        {
            get
            {
                return _fullCondition;
            }
        }

        [XmlAttribute("value")]
        public string Value
        {
            get { return _value; }
            set { _value = (value == null) ? null : string.Intern(value); }
        }
        
        public Engine.ConditionType ExpressType { get; set; }

        public bool IsFPSOptionControl { get; set; }
    }

    [System.SerializableAttribute()]
    public class RangeSectionLists
    {
        [XmlElement("RangeSection")]
        public List<RangeSection> RangeSection { get; set; }
    }

    [System.SerializableAttribute()]
    public class RangeSection : MTFSetting
    {        
        [XmlElement("SubRange")]
        public List<SubRange> SubRange
        {
            get;
            set;
        }        
    }

    [System.SerializableAttribute()]
    public class SubRange
    {
        [XmlElement("Min")]
        public Min Min
        {
            get;
            set;
        }

        [XmlElement("Max")]
        public Max Max
        {
            get;
            set;
        }

        /// <summary>
        /// A missing remove attribute leaves Remove false.
        /// </summary>
        [XmlAttribute("remove")]
        public bool Remove
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class Min
    {
        /// <summary>
        /// The bound is the element's text parsed as a double in XML's culture-independent number
        /// format.
        /// </summary>
        [XmlText()]
        public double Value
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class Max
    {
        [XmlText()]
        public double Value
        {
            get;
            set;
        }
    }  

}
