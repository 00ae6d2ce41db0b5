/*
 * Registered for ip_configuration blocks. It appends one child element per record field, named
 * after the field and holding its CP value as text.
 */
using System.Xml;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCPHandler("ip_configuration")]
    internal class IPConfigurationHandler : RecordHandlerBase
    {
        #region overrides RecordHandlerBase
        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlCtx = ctx as XmlNode;
            foreach (ICPField field in record)
            {
                var e = xmlCtx.OwnerDocument.CreateElement(field.FieldName);
                e.InnerText = GetCPValue(field).ToString();
                xmlCtx.AppendChild(e);
            }
            return ctx;
        }

        #endregion
    }
}
