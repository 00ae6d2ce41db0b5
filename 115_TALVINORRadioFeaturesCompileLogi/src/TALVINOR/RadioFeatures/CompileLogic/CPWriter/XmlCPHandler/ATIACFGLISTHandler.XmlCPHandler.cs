/*
 * Handles a record by passing it and the XML context to the base template's Fill with an empty
 * name map, and returns Fill's result.
 */
using System.Collections.Generic;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    internal class ATIACFGLISTHandler : XmlHandlerTemplate
    {
        #region implement XmlHandlerTemplate
        Dictionary<string, string> maps = new Dictionary<string, string>();
        public override object Handle(ICPRecord record, object ctx)
        {
            return this.Fill(record, ctx, maps);
        }
        #endregion
    }
}
