using System.IO;

namespace TTSBridge
{
    /// <summary>
    /// The writer that MVAFormat hands out. Nothing in the program describes a header of its own
    /// for it, so it writes the AMR stream of its base class unchanged.
    /// </summary>
    internal class MVAStreamWriter : AMRStreamWriter
    {
        public MVAStreamWriter(string outputFile) : base(outputFile) { }

        public MVAStreamWriter(MemoryStream stream) : base(stream) { }
    }
}
