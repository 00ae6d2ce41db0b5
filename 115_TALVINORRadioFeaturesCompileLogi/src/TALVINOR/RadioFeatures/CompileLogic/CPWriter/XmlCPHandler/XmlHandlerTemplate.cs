/*
 * Handles records through a template. The context node's inner XML holds placeholders like
 * {FIELDNAME}, and Fill replaces each with the record's value, escaped for XML, before reparsing
 * the result. Each value comes from the FieldPreHandle hook if that returns text. Otherwise
 * booleans become TRUE or FALSE, list fields become their choice string, optionally translated
 * through maps, and other values use their CP value text. Fill then passes the escaped record
 * alias from GetRecordAlias to HandleRecordAlias. Subclasses override these hooks and Handle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    public class XmlHandlerTemplate : RecordHandlerBase
    {
        protected object Fill(ICPRecord record, object ctx, Dictionary<string, string> maps)
        {
            var xmlNode = ctx as System.Xml.XmlNode;
            // Replacement works on the serialized text, and assigning InnerXml reparses it. This
            // is why each value is escaped, since a raw < or & would break the parse.
            xmlNode.InnerXml = ReplaceXMLWithRecordValues(record, maps, xmlNode.InnerXml);
            var recAlias = GetRecordAlias(record);
            // SecurityElement.Escape turns <, >, &, quote and apostrophe into entities before the
            // alias reaches the hook.
            recAlias = System.Security.SecurityElement.Escape(recAlias);
            HandleRecordAlias(recAlias, xmlNode);
            return xmlNode;
        }

        private string ReplaceXMLWithRecordValues(ICPRecord record, Dictionary<string, string> maps, string xml)
        {
            foreach (var field in record.CPFields)
            {
                var value = GetValueForReplace(maps, field);
                // Every occurrence of the field's placeholder is replaced. Placeholders whose
                // field is not in the record remain as literal text.
                xml = xml.Replace("{" + field.FieldName + "}", SecurityElement.Escape(value));
            }

            return xml;
        }

        private string GetValueForReplace(Dictionary<string, string> maps, BL.Compile.Interface.ICPField field)
        {
            string value = this.FieldPreHandle(field);
            // An empty or null result from the hook means the default conversion is used.
            if (string.IsNullOrEmpty(value))
            {
                value = GetValue(maps, field);
            }

            return value;
        }

        private string GetValue(Dictionary<string, string> maps, ICPField field)
        {
            string value;
            if (field is ICPBoolField)
            {
                value = GetFieldValue(field);
            }
            else if (field.BLField is IListField)
            {
                value = GetFieldValue(maps, field);
            }
            else
            {
                value = GetCPValue(field).ToString();
            }

            return value;
        }

        private string GetFieldValue(Dictionary<string, string> maps, ICPField field)
        {
            // The integer CP value selects a choice string, which the map may translate. For
            // example, the TINY choice key becomes "Tiny" when maps holds that entry, and an
            // unmapped choice is written as its own string.
            int cpValue = Convert.ToInt32(GetCPValue(field), CultureInfo.InvariantCulture);
            string value = ((IListField)field.BLField).ValueChoiceMap.FindStringValueByCPValue(cpValue);
            if (maps != null && maps.ContainsKey(value))
            {
                value = maps[value];
            }

            return value;
        }

        private string GetFieldValue(ICPField field)
        {
            // The lowercase text from GetCPValue is parsed and re-printed in uppercase, so "true"
            // becomes "TRUE".
            return Convert.ToBoolean(GetCPValue(field), CultureInfo.InvariantCulture).ToString().ToUpper();
        }

        protected virtual string FieldPreHandle(ICPField field)
        {
            return string.Empty;
        }

        protected virtual void HandleRecordAlias(string recAlias, object ctx)
        {
        }

        public override object Handle(ICPRecord record, object ctx)
        {
            // Templates are used through Fill from a subclass's Handle. This base Handle always
            // throws.
            throw new NotImplementedException();
        }

        protected virtual string GetRecordAlias(ICPRecord cpRec)
        {
            return string.Empty;
        }
    }
}
