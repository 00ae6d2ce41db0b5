/*
 * Pairs a packed PbaObject with a packed XML string, both plain settable properties.
 */
using Pritatro.Common.Communication.Pba;

namespace BL.Compile.Interface.DataContract
{
    public class CompileResult
    {
        public PbaObject PackedPBA
        {
            get;
            set;
        }

        public string PackedXML
        {
            get;
            set;
        }
    }
}
