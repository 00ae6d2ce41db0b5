/*
 * Base for block handlers that holds the pack/unpack context, a logger and the layout standard.
 * Setting Context, including from the constructor, copies the context's endianness and checksum
 * flags into IsBigEndian and ValidateChecksum, so those two properties follow the last context
 * assigned unless they are set directly afterwards. The four block header and tailer hooks throw
 * NotSupportedException unless a derived handler overrides them.
 */
using System;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;

namespace BL.Compile.Core.CPHandler
{
    internal abstract class BlockHandlerBase : IBlockHandler, ICPHandler
    {
        protected CPLayout_Standard _standard;
        protected PackUnpackContext _context;

        internal BlockHandlerBase(PackUnpackContext context)
        {
            this.Context = context;
        }

        public PackUnpackContext Context
        {
            get { return _context; }
            set 
            {
                this._context = value;
                // The flags are read from the new value, so assigning a null context throws
                // NullReferenceException.
                this.IsBigEndian = _context.isBigEndian;
                this.ValidateChecksum = _context.validateChecksum;
            }
        }

        public LogHelper logHelper { get; set; }

        public CPLayout_Standard Standard
        {
            get { return _standard; }
            private set { this._standard = value; }
        }

        public bool IsBigEndian { get; set; }

        public bool ValidateChecksum { get; set; }

        public virtual void ReadBlockHeader()
        {
            throw new NotSupportedException();
        }

        public virtual void WriteBlockHeader()
        {
            throw new NotSupportedException();
        }

        public virtual void ReadBlockTailer()
        {
            throw new NotSupportedException();
        }

        public virtual void WriteBlockTailer()
        {
            throw new NotSupportedException();
        }
    }
}
