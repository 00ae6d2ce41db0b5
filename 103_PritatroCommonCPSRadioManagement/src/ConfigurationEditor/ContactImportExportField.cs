/*
 * Describes one column, or a group of columns, of the contact CSV schema as a tree that
 * XmlSerializer fills from nested Field elements. The Children accessors point each child's Parent
 * back to its owner. GetFieldNames walks the tree to produce CSV header names, prefixing fields
 * under a CallType node with that node's name and a delimiter. GetFieldNamesByTypeIdentifier
 * gathers the names of one kind in depth-first order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor
{
    [XmlRoot(ElementName = "Field")]
    public class ContactImportExportField
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "TypeIdentifier")]
        public ContactImportExportTypeIdentifier TypeIdentifier { get; set; }
        private List<ContactImportExportField> _children = null;
        [XmlElement(ElementName = "Field")]
        public List<ContactImportExportField> Children
        {
            get
            {
                // Parent is set on every read as well as on assignment, so children added to the
                // list after it was assigned get linked the next time Children is read.
                _children?.ForEach(c => c.Parent = this);
                return _children;
            }
            set
            {
                _children = value;
                _children.ForEach(c => c.Parent = this);
            }
        }

        #region New fields

        [XmlAttribute(AttributeName = "DefaultValue")]
        public string DefaultValue { get; set; }
        [XmlAttribute(AttributeName = "ExportDataType")]
        public string ExportDataType { get; set; }

        #endregion

        /// <summary>
        /// Null for a field that was never reached through another field's Children accessors, such
        /// as a top-level schema field.
        /// </summary>
        public ContactImportExportField Parent { get; set; }

        public string[] GetFieldNames(bool isIncludeCallTypeHeader = true, string fieldNameJoinDelimiter = "-", ContactImportExportField parentField = null)
        {
            List<string> fieldNames = new List<string>();

            // A CallType node adds no column of its own; only its children do. Example: a CallType
            // named "Private" with a child "Alias" and delimiter "-" gives the single header
            // "Private-Alias".
            if (TypeIdentifier != ContactImportExportTypeIdentifier.CallType)
            {
                if (parentField == null)
                {
                    fieldNames.Add(Name);
                }
                else
                {
                    // The prefix is applied only when all of these hold: isIncludeCallTypeHeader
                    // is true, this field is not a Delete field, and its direct parent is a
                    // CallType. A Delete child of a CallType keeps its bare name.
                    if (isIncludeCallTypeHeader && TypeIdentifier != ContactImportExportTypeIdentifier.Delete && parentField != null && parentField.TypeIdentifier == ContactImportExportTypeIdentifier.CallType)
                    {
                        fieldNames.Add(parentField.Name + fieldNameJoinDelimiter + Name);
                    }
                    else
                    {
                        fieldNames.Add(Name);
                    }
                }
            }

            // Passing this as parentField means only the direct parent decides the prefix.
            // Requires Children to be non-null; the getter returns null when no list was ever
            // assigned.
            Children.ForEach(c => fieldNames.AddRange(c.GetFieldNames(isIncludeCallTypeHeader, fieldNameJoinDelimiter, this)));
            return fieldNames.ToArray();
        }

        public string[] GetFieldNamesByTypeIdentifier(ContactImportExportTypeIdentifier typeIdentifier)
        {
            List<string> fieldNames = new List<string>();

            // The children are searched whether or not this node matched, so a matching field
            // under a non-matching parent is still found.
            if (typeIdentifier == TypeIdentifier)
            {
                fieldNames.Add(Name);
            }

            foreach (var field in Children)
            {
                fieldNames.AddRange(field.GetFieldNamesByTypeIdentifier(typeIdentifier));
            }

            return fieldNames.ToArray();
        }

        /// <summary>
        /// Gives the same prefixed name GetFieldNames builds, but it reads Parent, so it only works
        /// once the parent's Children property has linked this field.
        /// </summary>
        public string GetNameWithCallTypeHeader(string fieldNameJoinDelimiter = "-")
        {
            // Applies the same Delete and parent-CallType rules as GetFieldNames, but always adds
            // the prefix, having no isIncludeCallTypeHeader switch.
            if (Parent == null || TypeIdentifier == ContactImportExportTypeIdentifier.Delete || Parent.TypeIdentifier != ContactImportExportTypeIdentifier.CallType)
            {
                return Name;
            }

            return Parent.Name + fieldNameJoinDelimiter + Name;
        }
    }
}
