using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    /// <summary>
    /// Writes one CP record into the XML section the writer builds; ctx is the element it goes
    /// under.
    /// </summary>
    public interface IRecordHandler
    {
        object Handle(ICPRecord record, object ctx);
    }
}
