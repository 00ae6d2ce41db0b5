/*
 * Appends one element per record field to the context node, in record order, named exactly by the
 * field name and holding the CP value's string as text.
 */
using System.Xml;
using BL.Compile.Interface;
using CommonUtility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("ip_configuration")]
    class IpConfigurationHandler : RecordHandlerBase
    {
        public override object Handle(ICPRecord record, object ctx)
        {
            var node = ctx as XmlNode;
            foreach (var field in record)
            {
                var element = node.OwnerDocument.CreateElement(field.FieldName);
                element.InnerText = GetCPValue(field).ToString();
                node.AppendChild(element);
            }
            return ctx;
        }
    }
}
