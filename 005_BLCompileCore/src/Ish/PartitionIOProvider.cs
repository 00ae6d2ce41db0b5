/*
 * Bundles what is needed to read or write one partition: its PartitionType, a reader, a writer and
 * a logger, all stored as given without null checks. WriteAllBytes forwards the whole array to the
 * writer, so a writer must be supplied before it is called.
 */
namespace BL.Compile.Core.Ish
{
    using BL.Compile.Core.Ish.Loggers;
    using BL.Compile.Interface;

    public class PartitionIOProvider : IIOProvider
    {
        public PartitionIOProvider(PartitionType partitionType, ByteBufferStreamReader reader, ByteBufferStreamWriter writer, IPartitionLogger logger)
        {
            this.PartitionType = partitionType;
            this.Reader = reader;
            this.Writer = writer;
            this.Logger = logger;
        }

        public PartitionType PartitionType
        {
            get;
        }

        public ByteBufferStreamReader Reader
        {
            get;
        }

        public ByteBufferStreamWriter Writer
        {
            get;
        }

        public IPartitionLogger Logger
        {
            get;
        }

        public void WriteAllBytes(byte[] data)
        {
            this.Writer.Write(data);
        }
    }
}
