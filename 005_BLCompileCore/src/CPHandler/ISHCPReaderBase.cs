/*
 * Reader base for ISH code plugs in which every ICPReader step, from the code plug header through
 * the block header, body fields and tailers, throws NotSupportedException. The methods are not
 * virtual, so a derived class can only hide them, not override them.
 */
using System;

namespace BL.Compile.Core.CPHandler
{
    internal abstract class ISHCPReaderBase : CPHandlerBase, ICPReader
    {
        public void ReadCPHeader()
        {
            throw new NotSupportedException();
        }

        public void ReadBlockHeader()
        {
            throw new NotSupportedException();
        }

        public void BeginReadBlockBody()
        {
            throw new NotSupportedException();
        }

        public void ReadBlockBodyField()
        {
            throw new NotSupportedException();
        }

        public void EndReadBlockBody()
        {
            throw new NotSupportedException();
        }

        public void ReadBlockTailer()
        {
            throw new NotSupportedException();
        }

        public void ReadCPTailer()
        {
            throw new NotSupportedException();
        }
    }
}
