using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase
{
    /// <summary>
    /// When the constrain property ( which represent a interface between a UI element and the database whether the UI control is editable depens on its cell value) 
    ///  does not locate in the same entity with this attribute, use EditableConstrainPropertyName to identilfy this constrain property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class CopyPasteIdentifyAttribute : Attribute
    {
        /// <summary>
        /// The constrain property name and server field are set together. A caller without a mapped
        /// field uses the overload below, which leaves MappedServerField null.
        /// </summary>
        public CopyPasteIdentifyAttribute(string editableConstrainPropertyName, int mappedServerField, bool supportCopyPaste = true)
        {
            SupportCopyPaste = supportCopyPaste;
            EditableConstrainPropertyName = editableConstrainPropertyName;
            MappedServerField = mappedServerField;
        }

        public CopyPasteIdentifyAttribute(string editableConstrainPropertyName, bool supportCopyPaste = true)
        {
            SupportCopyPaste = supportCopyPaste;
            EditableConstrainPropertyName = editableConstrainPropertyName;
            MappedServerField = null;
        }

        /// <summary>
        /// Leaves EditableConstrainPropertyName and MappedServerField null, so only the copy/paste
        /// flag is set.
        /// </summary>
        public CopyPasteIdentifyAttribute(bool supportCopyPaste)
        {
            SupportCopyPaste = supportCopyPaste;
        }

        /// <summary>
        /// The constrain property on the same entity which is used to editable constrain UI elements cell on the grid.
        /// If copy/paste on this property is not allowed, use the next Constrain proeprty.
        /// </summary>
        public string EditableConstrainPropertyName { get; set; }
        /// <summary>
        /// Whether copy/paste on the property can be supported. For example. In TELTERA administration, language property should
        /// not be copied/pasted.
        /// </summary>
        public bool SupportCopyPaste { get; set; }


        /// <summary>
        /// The server field which is mapped to it
        /// </summary>
        public int? MappedServerField { get; set; }
    }

    /// <summary>
    ///  To avoid conflect for property name return from nav propery, user EntitytMemberNameAttribute attr to specifiy the ORIGINAL property name
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class EntitytMemberNameAttribute : Attribute
    {
        /// <summary>
        /// The name is stored as given, without checking that the entity has such a member.
        /// </summary>
        public EntitytMemberNameAttribute(string entiytMemberName)
        {
            EntiytMemberName = entiytMemberName;
        }

        public string EntiytMemberName { get; set; }
    }
}
