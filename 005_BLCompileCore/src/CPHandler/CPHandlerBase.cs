/*
 * Shared state for code plug handlers: a logger, the layout standard and the pack/unpack context.
 * The Context setter copies the context's endianness and checksum flags into IsBigEndian and
 * ValidateChecksum, so assigning Context overwrites any values set on them earlier.
 */
using BL.Compile.Core.Utility;
using BL.Compile.Interface;

namespace BL.Compile.Core.CPHandler
{
    internal abstract class CPHandlerBase : ICPHandler
    {
        private PackUnpackContext _context;

        public LogHelper logHelper { get; set; }

        public PackUnpackContext Context
        {
            get { return _context; }
            set
            {
                this._context = value;
                this.IsBigEndian = _context.isBigEndian;
                this.ValidateChecksum = _context.validateChecksum;
            }
        }

        public CPLayout_Standard Standard { get; set; }

        public bool ValidateChecksum { get; set; }

        public bool IsBigEndian { get; set; }
    }
}
