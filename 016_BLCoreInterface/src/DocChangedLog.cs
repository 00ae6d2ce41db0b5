/*
 * Collects the changes made to a document, grouped by kind: records that were added, deleted,
 * selected, unselected, reordered or changed in value, referring fields that changed, and changed
 * child nodes keyed by string. Record collections are dictionaries keyed by string, so each key is
 * held once. The read-only flags summarise these collections, and every flag is false while they
 * are all empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DocChangedLog
    {
        /// <summary>
        /// Record records which are added
        /// </summary>
        [DataMember]
        public Dictionary<string, IRecord> AddRecods = new Dictionary<string, IRecord>();
        /// <summary>
        /// Record records which are deleted
        /// </summary>
        [DataMember]
        public Dictionary<string, IRecord> DelRecords = new Dictionary<string, IRecord>();
        /// <summary>
        /// Record records which are seleted
        /// </summary>
        [DataMember]
        public Dictionary<string, IRecord> SelectRecords = new Dictionary<string, IRecord>();
        /// <summary>
        /// Record records which are unselected
        /// </summary>
        [DataMember]
        public Dictionary<string, IRecord> UnSelectRecords = new Dictionary<string, IRecord>();
        /// <summary>
        /// Record records whose value is changed
        /// </summary>
        [DataMember]
        public Dictionary<string, IRecord> ValueChangeRecords = new Dictionary<string, IRecord>();
        /// <summary>
        /// Record refer fields which value is changed
        /// </summary>
        [DataMember]
        public IList<IRefField> ReferChangedFields = new List<IRefField>();

        /// <summary>
        /// Read only by IsOrderChanged.
        /// </summary>
        [DataMember]
        public Dictionary<string, IRecord> OrderChangedRecords = new Dictionary<string, IRecord>();

        /// <summary>
        /// No flag reads this dictionary, so entries here do not make IsChanged true.
        /// </summary>
        [DataMember]
        public Dictionary<string, List<INode>> ValueChangedChilds = new Dictionary<string, List<INode>>();

        public bool IsParentRelationshipChanged
        {
            get
            {
                // Combines additions, deletions, selection changes and referring-field changes;
                // value and order changes are checked separately.
                return AddRecods.Any() || DelRecords.Count > 0
                    || SelectRecords.Count > 0
                    || UnSelectRecords.Count > 0 
                    || ReferChangedFields.Count > 0;
            }
        }

        public bool IsValueChanged
        {
            get
            {
                return ValueChangeRecords.Any();
            }
        }

        public bool IsOrderChanged
        {
            get
            {
                return OrderChangedRecords.Any();
            }
        }

        public bool IsChanged
        {
            get
            {
                // True if any one kind of change was logged; ValueChangedChilds is not included.
                return IsValueChanged || IsParentRelationshipChanged || IsOrderChanged;
            }
        }
    }
}
