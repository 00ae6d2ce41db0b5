/*
 * Tagged for DMR3_SITE_LIST_TYPE; Handle returns the context unchanged and writes nothing.
 */
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("DMR3_SITE_LIST_TYPE")]
    class EmptyHandler : IRecordHandler
    {
        public object Handle(ICPRecord record, object ctx)
        {
            return ctx;
        }
    }
}
