/*
 * Builds the CP field object that matches a field layout's class (bool, string-like, signed or
 * unsigned integer, reference, or byte-array-like). It copies the layout's name into both Name and
 * FullName and keeps the layout itself.
 */
using System;
using System.Globalization;

using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Definitions.CPElement;
using BL.Compile.Interface;

namespace BL.Compile.Service.Utility
{
    internal static class UnpackCPFieldFactory
    {
        public static ICPField CreateCPField(FieldLayout fld)
        {
            ICPField cpFld = null;

            if (fld is BoolFieldLayout)
            {
                cpFld = new CPBoolField();
            }
            else if (fld is CharFieldLayout || fld is StringFieldLayout || fld is PasswordFieldLayout)
            {
                cpFld = new CPStringField();
            }
            else if (fld is IntFieldLayout)
            {
                // Integer layouts split on the layout's Type; a type that is neither signed nor
                // unsigned integral throws ArgumentException.
                if (TypeCodeInfo.IsSignedIntegralType(fld.Type))
                {
                    cpFld = new CPIntField();
                }
                else if (TypeCodeInfo.IsUnsignedIntegralType(fld.Type))
                {
                    cpFld = new CPUIntField();
                }
                else
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "invalid int field type {0}", fld?.Type));
                }
            }
            else if (fld is DynamicItemReferenceFieldLayout || fld is IndexReferenceFieldLayout || fld is ItemReferenceFieldLayout)
            {
                cpFld = new CPRefField();
            }
            else if (fld is ByteArrayFieldLayout || fld is IPAddressFieldLayout)
            {
                cpFld = new CPObjectField();

                // IP address layouts share the object field class but also ask for a default byte
                // array.
                if (fld is IPAddressFieldLayout)
                {
                    ((CPObjectField)cpFld).CreateDefaultByteArray = true;
                }
            }

            cpFld.FullName = fld.Name;
            cpFld.Name = fld.Name;
            cpFld.Layout = fld;
            return cpFld;
        }
    }
}
