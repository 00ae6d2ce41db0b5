/*
 * Appends one element per record field to the context node, named by the field name with the value
 * as text. Fields whose CP value is null are skipped and produce no element.
 */
using BL.Compile.Interface;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("DMR3Security")]
    class PskConfigurationHandler : RecordHandlerBase
    {
        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;
            foreach (var field in record)
            {
                var value = GetCPValue(field);
                if(value != null)
                {
                    var element = node.OwnerDocument.CreateElement(field.FieldName);
                    element.InnerText = value.ToString();
                    node.AppendChild(element);
                }

            }
            return ctx;
        }
    }
}
