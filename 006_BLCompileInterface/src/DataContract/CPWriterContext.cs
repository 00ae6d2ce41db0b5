/*
 * Maps each PartitionType to the I/O provider to use for it.
 */
using System.Collections.Generic;
using BL.Compile.Interface;

namespace BL.Compile.Interface.DataContract
{
    public class CPWriterContext
    {
        public Dictionary<PartitionType, IIOProvider> IOProviders { get; set; }

    }
}
