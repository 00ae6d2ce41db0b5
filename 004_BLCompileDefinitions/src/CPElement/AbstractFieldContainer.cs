/*
 * Base for containers of named fields. Adding a field sets its parent and registers it with the
 * owning CPDocument. XML schema, reading and writing are delegated to
 * RepeatableItemSerializeHelper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using BL.Compile.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Definitions.CPElement
{
    public abstract class AbstractFieldContainer : AbstractCPRepeatableItem<ICPField>, ICPFieldContainer, IXmlSerializable
    {
        public override ICPField this[string fieldName]
        {
            get
            {
                // A name that is not present gives null rather than an exception.
                return _dictCPField.ContainsKey(fieldName) ? _dictCPField[fieldName] : null;
            }
            set
            {
                if (!_dictCPField.ContainsKey(fieldName))
                {
                    // Parent must be set before AddNewField, because AddNewField finds the
                    // container through field.Parent; the container's Document must already be a
                    // CPDocument.
                    _dictCPField[fieldName] = value;
                    _dictCPField[fieldName].Parent = this;
                    (Document as CPDocument).AddNewField(value);
                    return;
                }
                // Adding a name that already exists throws UniqueConstraintViolated and leaves the
                // stored field as it was.
                throw new LegacyCommonException(CommonErrorCode.UniqueConstraintViolated, FormattableString.Invariant($"Duplicated field {fieldName}"));
            }
        }
    
        public abstract bool Marked { get; set; }

        public abstract ICPFieldContainer Previous();

        public abstract ICPFieldContainer Next();

        public List<ICPField> CPFields
        {
            get
            {
                return GetItems();
            }
        }



        public bool IsDefaultContainer
        {
            get
            {
                // True only while _idx is still -1; CPDocument.AddNewField indexes fields only for
                // such containers.
                return _idx == -1;
            }
        }


        protected bool IsMarked { get; set; }

        #region IXmlSerializable

        public XmlSchema GetSchema()
        {
            return RepeatableItemSerializeHelper.GetSchema();
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            RepeatableItemSerializeHelper.ReadXml(reader);
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes the current fields, taken as a fresh copy through CPFields.
            RepeatableItemSerializeHelper.WriteXml(writer, CPFields);
        }

        #endregion
    }
}
