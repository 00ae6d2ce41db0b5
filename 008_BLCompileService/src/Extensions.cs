/*
 * Turns layout field descriptions (the CPL*Field types) into ILayout objects, and turns a
 * VersioningAttribute into a CallbackIdentifier. The base-type Convert checks the runtime type and
 * hands the field to the matching typed overload. Each typed overload builds its layout from the
 * field's name, byte offset and type-specific properties, such as bit position, size, encoding or
 * reference target. Any subtype without a branch raises ArgumentException.
 */
using System;
using BL.Compile.Core.Ish.Layouts;
using  BL.Compile.Interface;
using BL.Compile.Service.Callback;
using BL.Compile.Data;
using BL.Compile.Core.Ish;

namespace BL.Compile.Service
{
    static class Extensions
    {
        /// <summary>
        /// The type tests run in order and the first match wins. The cast on each branch makes C#
        /// bind the specific overload at compile time; without it the call would resolve back to
        /// this method and recurse.
        /// </summary>
        public static ILayout Convert(this CPLField field)
        {
            if (field is CPLBoolField)
            {
                return ((CPLBoolField)field).Convert();
            }
            else if (field is CPLByteArrayField)
            {
                return ((CPLByteArrayField)field).Convert();
            }
            else if (field is CPLDynamicItemReferenceField)
            {
                return ((CPLDynamicItemReferenceField)field).Convert();
            }
            else if (field is CPLIndexReferenceField)
            {
                return ((CPLIndexReferenceField)field).Convert();
            }
            else if (field is CPLIntField)
            {
                return ((CPLIntField)field).Convert();
            }
            else if (field is CPLIPAddressField)
            {
                return ((CPLIPAddressField)field).Convert();
            }
            else if (field is CPLItemReferenceField)
            {
                return ((CPLItemReferenceField)field).Convert();
            }
            else if (field is CPLPasswordField)
            {
                return ((CPLPasswordField)field).Convert();
            }
            else if (field is CPLStringField)
            {
                return ((CPLStringField)field).Convert();
            }
            else
            {
                // Also reached when field is null, because every is-test is false for null.
                throw new ArgumentException("invalid layout type.");
            }
        }

        public static ILayout Convert(this CPLBoolField field)
        {
            // A bool layout is placed by byte offset plus bit offset and takes no size.
            return new BoolFieldLayout(field.Name, field.ByteOffset, field.BitOffset);
        }

        public static ILayout Convert(this CPLByteArrayField field)
        {
            return new ByteArrayFieldLayout(field.Name, field.ByteOffset, field.Size);
        }

        public static ILayout Convert(this CPLDynamicItemReferenceField field)
        {
            return new DynamicItemReferenceFieldLayout(field.Name, field.ByteOffset, field.ReferingIshNames,field.Relationship);
        }

        public static ILayout Convert(this CPLIndexReferenceField field)
        {
            // The header type is named after the field itself, unlike item references, which use
            // ReferencingIshName.
            var referencingType = new Core.Ish.ListHeaderType(field.Name, field.ReferencingIshType, field.Refer_SingleInstance);
            return new IndexReferenceFieldLayout(field.Name, field.ByteOffset, referencingType, field.Relationship);
        }

        public static ILayout Convert(this CPLIntField field)
        {
            // Whole-byte integers use the byte-size constructor and all others use the bit form.
            // For example, Size 2 with BitSize 16 gives a 2-byte layout, while Size 1 with BitSize
            // 5 gives a layout of 5 bits starting at BitOffset.
            if (field.BitSize == field.Size * 8)
            {
                return new IntFieldLayout(field.Name, field.Type, field.ByteOffset, field.Size);
            }
            else
            {
                return new IntFieldLayout(field.Name, field.Type, field.ByteOffset, field.BitOffset, field.BitSize);
            }
        }


        public static ILayout Convert(this CPLIPAddressField field)
        {
            return new IPAddressFieldLayout(field.Name, field.ByteOffset, field.AddressType);
        }

        public static ILayout Convert(this CPLItemReferenceField field)
        {
            Core.Ish.IshType referencingType = null;
            // A Composite referencing layout produces a CompositeType target, and every other
            // layout type produces a ListHeaderType target.
            if (field.ReferencingLayoutType == BL.Compile.Core.Ish.Layouts.StructureLayoutType.Composite)
            {
                referencingType = new Core.Ish.CompositeType(field.ReferencingIshName, field.ReferencingIshType, field.Refer_SingleInstance);
            }
            else
            {
                referencingType = new Core.Ish.ListHeaderType(field.ReferencingIshName, field.ReferencingIshType, field.Refer_SingleInstance);
            }

            return new ItemReferenceFieldLayout(field.Name, field.ByteOffset, referencingType, field.Relationship);
        }

        public static ILayout Convert(this CPLStringField field)
        {
            return new StringFieldLayout(field.Name, field.Encoding, field.ByteOffset, field.Justification, field.StringLength, field.Terminator);
        }

        public static ILayout Convert(this CPLPasswordField field)
        {
            // Takes the same arguments, in the same order, as the string conversion above.
            return new PasswordFieldLayout(field.Name,field.Encoding, field.ByteOffset, field.Justification,field.StringLength, field.Terminator);
        }
        #region Static Extension Methods

        /// <summary>
        /// Convert to CallbackIdentifier
        /// </summary>
        public static CallbackIdentifier ToCallbackIdentifier(this VersioningAttribute vAttr)
        {
            // Carries over only the product family and the version.
            return new CallbackIdentifier() { ProductFamily = vAttr.ProductFamily, CPVersion = vAttr.Version };
        }

        #endregion
    }

}
