/*
 * Handles a record by delegating to the inherited template Fill with an empty value map, so no
 * per-value substitutions are supplied.
 */
using BL.Compile.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    class AtiacfglistHandler : XmlHandlerTemplate
    {
        private readonly Dictionary<string, string> maps = new Dictionary<string, string>();

        public AtiacfglistHandler()
        {

        }
        public override object Handle(ICPRecord record, object ctx)
        {
            return Fill(record, ctx, maps);
        }
    }
}
