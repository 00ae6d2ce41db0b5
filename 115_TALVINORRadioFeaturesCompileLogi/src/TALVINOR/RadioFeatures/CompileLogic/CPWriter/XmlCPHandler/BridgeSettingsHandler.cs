/*
 * Fills a text template: the context node's inner XML is read as a string, and each "{FieldName}"
 * placeholder is replaced with the field's formatted value. The result is written back to
 * InnerXml, which reparses it. Bool fields become TRUE or FALSE, list fields become their choice
 * string, and other fields use their CP value's string form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using BL.Compile.Interface;
using BL.Core.Interface;
using CommonUtility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("BridgeSettings")]
    class BridgeSettingsHandler : RecordHandlerBase
    {
        private const String TRUE = "TRUE";
        private const String FALSE = "FALSE";

        private readonly Dictionary<String, String> maps = new Dictionary<string, string>();
        /// <summary>
        /// Maps the three licensing proxy authorization choice keys to the spellings written into
        /// the template: None, Basic, Digest.
        /// </summary>
        public BridgeSettingsHandler()
        {
            if (maps == null)
                maps = new Dictionary<string, string>();
            maps.Clear();
            maps.Add(LICENSING_PROXY_AUTHORIZATION_TYPE_Lov.NONE.Key, "None");
            maps.Add(LICENSING_PROXY_AUTHORIZATION_TYPE_Lov.BASIC.Key, "Basic");
            maps.Add(LICENSING_PROXY_AUTHORIZATION_TYPE_Lov.DIGEST.Key, "Digest");
        }

        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;
            var template = node.InnerXml;
            foreach (var field in record.CPFields)
            {
                var fv = string.Empty;
                if (field is ICPBoolField)
                {
                    fv = System.Convert.ToBoolean(GetCPValue(field), CultureInfo.InvariantCulture) ? TRUE : FALSE;
                }
                else
                {
                    var lf = field.BLField as IListField;
                    if (lf != null)
                    {
                        // For list fields, the CP value is read as an int and turned into the
                        // choice string via ValueChoiceMap. It is then swapped for the mapped name
                        // if one exists; unmapped strings pass through unchanged.
                        var cpValue = System.Convert.ToInt32(GetCPValue(field), CultureInfo.InvariantCulture);
                        fv = lf.ValueChoiceMap.FindStringValueByCPValue(cpValue);
                        if (maps != null && maps.ContainsKey(fv))
                        {
                            fv = maps[fv];
                        }
                    }
                    else
                        fv = GetCPValue(field).ToString();
                }
                // Example: a bool field named X with CP value true turns every "{X}" into "TRUE";
                // placeholders with no matching field stay in the text.
                template = template.Replace("{" + field.FieldName + "}", fv);
            }
            node.InnerXml = template;
            return ctx;
        }
    }
}
