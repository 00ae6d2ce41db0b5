/**
**  FILENAME        :   Packer.cs
**/


namespace BL.Compile.Core.Ish
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using BL.Compile.Core.CPHandler;
    using BL.Compile.Core.Ish.Collections;
    using BL.Compile.Core.Ish.Exceptions;
    using BL.Compile.Core.Ish.Fields;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Core.Ish.Loggers;
    using BL.Compile.Definitions.CPElement;
    using BL.Compile.Interface;
    using BL.Compile.Interface.CPVisitor;
    using BL.Compile.Core.BLVisitor;
    using BL.Compile.Core.CPVisitor;
    using ICPDocument = BL.Compile.Interface.ICPDocument;
    using IIOProvider = BL.Compile.Interface.IIOProvider;
    using String = System.String;
    using BL.Compile.Core.Interface;
    using BL.Core.Interface;
    using BL.Compile.Metadata.Service;

    /// <summary>
    /// This transformer packs an IshDoc<IshType> to byte fileamge
    /// </summary>
    public class Packer : Transformer
    {
        /// <summary>
        /// Handed to every PackUnpackContext built by the pack methods. Nothing else in this class
        /// calls it directly.
        /// </summary>
        private readonly Crc16Generator crcGenerator;

        /// <summary>
        /// Static, so every Packer instance shares it. Each constructor replaces it, so the most
        /// recently built Packer decides whether logging is on for all instances.
        /// </summary>
        private static BooleanSwitch LoggingSwitch;

        /// <summary>
        /// Rebuilt at the start of each pack call and keyed by partition type. Dictionary.Add
        /// throws if a codeplug holds two partitions of the same type.
        /// </summary>
        private Dictionary<PartitionType, IIOProvider> ioProviders;

        /// <summary>
        /// Set only while a pack call runs and cleared again in its finally block.
        /// </summary>
        private Codeplug codeplug;

        /// <summary>
        /// The CP document to pack.
        /// </summary>
        private readonly ICPDocument cpDOC;

        /// <summary>
        /// Blocks whose IshItemType is in this set get their records without an IshItem pruned by
        /// UCLRemoveNullFieldsFixup. Blocks of any other type are left untouched.
        /// </summary>
        readonly HashSet<int> UCLIshTypes = new HashSet<int>
        {
            3967, 3968, 3970, 3972, 3973,
            4992, 4993, 4995, 4997, 4998
        };

        /// <summary>
        /// Used only to build the CreateCPRecordVisitor in PackBLDoc2PBA.
        /// </summary>
        private readonly ICompileMetadataServiceSingleton _compileMetadataServiceSingleton;

        /// <summary>
        /// Initializes a new instance of the Packer class.
        /// </summary>
        /// <param name="crcGenerator">The Crc16 generator to compute a checksum.</param>
        /// <param name="cpDoc">The CP Document.</param>
        /// <param name="fldFinder">The fieldfinder.</param>
        /// <param name="isBigEndian">True if target architechure is big endian.</param>
        /// <param name="validateChecksum">True if checksums are to be validated.</param>
        /// <param name="compileMetadataServiceSingleton"></param>
        public Packer(Crc16Generator crcGenerator, ICPDocument cpDoc, IContextHelper fldFinder, bool isBigEndian, bool validateChecksum, ICompileMetadataServiceSingleton compileMetadataServiceSingleton)
        {
            this.crcGenerator = crcGenerator;
            this.cpDOC = cpDoc;
            this._compileMetadataServiceSingleton = compileMetadataServiceSingleton;
            // This helper is shared by the writer factory, the visitors and
            // FixCPDocumentOnPacking, so all of them see the same field context.
            this.contextHelper = fldFinder;
            this.isBigEndian = isBigEndian;
            this.validateChecksum = validateChecksum;
            // The default value "False" leaves logging off unless the "LogPacking" switch is
            // turned on in configuration.
            LoggingSwitch = new BooleanSwitch("LogPacking", "Enable/disable logging of pack output", "False");
        }

        /// <summary>
        /// Opens the partition io providers, including the underlying ByteBufferStreamReaders and ByteBufferStreamWriters.
        /// </summary>
        /// <param name="codeplug">The codeplug to open the io providers with.</param>
        private void OpenPartitionIOProviders(Codeplug codeplug)
        {
            // A fresh dictionary means providers from an earlier pack call are never reused.
            this.ioProviders = new Dictionary<PartitionType, IIOProvider>();
            foreach (Partition partition in codeplug.Partitions)
            {
                // Turns the type into its name for the log file. The round trip through Enum.Parse
                // then gives the type's integer value, which the logger records as the partition
                // id.
                string partitionName = Enum.GetName(typeof(PartitionType), partition.PartitionType);
                int value = (int)Enum.Parse(typeof(PartitionType), partitionName);

                // The reader and the writer wrap the same Image stream with the same endianness.
                // Writes made through a provider therefore land directly in that partition's
                // image.
                var reader = new ByteBufferStreamReader(partition.Image, this.isBigEndian);
                var writer = new ByteBufferStreamWriter(partition.Image, this.isBigEndian);

                // Gets a file logger or an in-memory logger, depending on the switch.
                IPartitionLogger logger = OpenPartitionLogger(partitionName, value);

                var ioProvider = new PartitionIOProvider(partition.PartitionType, reader, writer, logger);
                this.ioProviders.Add(ioProvider.PartitionType, ioProvider);
            }
        }

        /// <summary>
        /// Closes the partition io providers.
        /// </summary>
        private void ClosePartitionIOProviders()
        {
            // Only file loggers are closed. When the switch is off, the in-memory loggers are left
            // alone.
            if (LoggingSwitch.Enabled)
            {
                foreach (PartitionIOProvider ioProvider in this.ioProviders.Values)
                {
                    this.ClosePartitionLogger(ioProvider);
                }
            }
        }

        /// <summary>
        /// Uses the logging switch to determine whether or not to instantiate a partition logger of type PartitionLogger or MemoryLogger.
        /// </summary>
        /// <param name="partitionName">The partition name for which we are creating a logger.</param>
        /// <param name="partitionId">The partition id for which we are creating a logger.</param>
        /// <returns>The newly instantiated logger.</returns>
        private IPartitionLogger OpenPartitionLogger(string partitionName, int partitionId)
        {
            IPartitionLogger logger = null;
            if (LoggingSwitch.Enabled)
            {
                // The path is relative to the current working directory, with one file per
                // partition name.
                string logFile = string.Format(CultureInfo.InvariantCulture, @".\{0}_Partition_Pack_Output.xml", partitionName);

                // Removes a log left over from an earlier run, so the new file holds only this
                // pack's output.
                if (File.Exists(logFile))
                {
                    File.Delete(logFile);
                }

                logger = new PartitionLogger(logFile);
            }
            else
            {
                // Every provider gets a logger even when logging is off, so callers never need a
                // null check.
                logger = new BL.Compile.Engine.Loggers.MemoryLogger();
            }

            // Each log starts with the partition name, offset 0 and the partition's integer id.
            logger.WriteStartPartition(partitionName, 0, partitionId);
            return logger;
        }

        /// <summary>
        /// Closes the partition logger.
        /// </summary>
        /// <param name="ioProvider">The partition io provider which will have its logger closed.</param>
        private void ClosePartitionLogger(PartitionIOProvider ioProvider)
        {
            ioProvider.Logger?.Close();
        }

        /// <summary>
        /// Transforms the given BLDocument to an PBAimage that will be put into the codeplug
        /// </summary>
        /// <param name="codeplug">The codeplug to write the output to.</param>
        /// <param name="doc">The document for packing.</param>
        public void PackBLDoc2PBA(Codeplug codeplug, IBLDocument doc)
        {
            // This check sits outside the try block, so the exception is wrapped only once and the
            // finally block does not run.
            if (codeplug == null)
            {
                throw new PackUnpackException("Compile process aborted", new ArgumentNullException("codeplug"));
            }

            try
            {
                // The providers must exist before the context is built, because the context
                // captures this dictionary.
                this.OpenPartitionIOProviders(codeplug);
                this.codeplug = codeplug;

                PackUnpackContext context = new PackUnpackContext
                {
                    ioProviders = this.ioProviders,
                    crcGenerator = this.crcGenerator,
                    isBigEndian = this.isBigEndian,
                    validateChecksum = this.validateChecksum,
                    codeplug = this.codeplug,
                    productFamily = doc.ProductLine
                };

                Utility.LogHelper logHelper = new Utility.LogHelper();
                // The same writer is used later by PackCPDocument, so it also receives the records
                // created by the visitors below.
                ICPWriter cpWriter = CpWriterFactory.CreateCPWriter(context, this.contextHelper, logHelper);

                // The visitors run in a required order. This one fills cpDOC from the BL tree,
                // then cleanup runs. Split-target resolution reads RelocateFields, FieldLocators
                // and FieldHostParams collected by this visitor, and complex-field conversion
                // reads its ReferenceTracker, so both must run inside this using block.
                using (CreateCPRecordVisitor blVisitor = new CreateCPRecordVisitor(this.cpDOC, this.contextHelper, cpWriter, _compileMetadataServiceSingleton))
                {
                    doc.Root.Accept(blVisitor);

                    using (BL.Compile.Engine.CPVisitor.CleanupCPDocVisitor remRefVisitor = new BL.Compile.Engine.CPVisitor.CleanupCPDocVisitor())
                    {
                        this.cpDOC.Accept(remRefVisitor, null);
                    }

                    using (ResolveBLSplitTargetSetVisitor setVisitor = new ResolveBLSplitTargetSetVisitor(blVisitor.RelocateFields, blVisitor.FieldLocators, blVisitor.FieldHostParams))
                    {
                        doc.Root.Accept(setVisitor);
                    }

                    // Pruning happens after split targets are resolved and before
                    // CompleteCPStructureVisitor, so the removed records never get a completed
                    // structure.
                    UCLRemoveNullFieldsFixup(cpDOC);

                    using (CompleteCPStructureVisitor completeCP = new CompleteCPStructureVisitor(codeplug))
                    {
                        this.cpDOC.Accept(completeCP, null);
                    }

                    using (ConvertComplexFieldVisitor convertVisitor = new ConvertComplexFieldVisitor(blVisitor.ReferenceTracker))
                    {
                        this.cpDOC.Accept(convertVisitor, codeplug);
                    }
                }

                // Packing runs only after the CP document has been fully built and converted.
                PackCPDocument(codeplug, doc, context, cpWriter, logHelper);
            }
            catch (Exception e)
            {
                // An existing PackUnpackException is rethrown unchanged. Any other exception is
                // wrapped, and its message is appended with no separator, for example "Compile
                // process aborted" followed directly by the inner message.
                if (e is PackUnpackException)
                {
                    throw;
                }

                throw new PackUnpackException("Compile process aborted" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure alike, so loggers are closed and the codeplug
                // reference is released.
                this.ClosePartitionIOProviders();
                this.codeplug = null;
            }
        }

        /// <summary>
        /// Each block is cast to CPBlockType, so any other ICPBlockType implementation throws here.
        /// A record is removed by its FullName when it has no IshItem.
        /// </summary>
        private void UCLRemoveNullFieldsFixup(ICPDocument cpDOC)
        {
            foreach (ICPBlockType item in cpDOC)
            {
                CPBlockType block = (CPBlockType)item;
                if (!UCLIshTypes.Contains(block.IshItemType))
                {
                    continue;
                }
                foreach (var record in block.GetItems())
                {
                    // ok, we will have patch off the UCL record.
                    if (record.IshItem == null)
                    {
                        block.RemoveItem(record.FullName);
                    }
                }
            }
        }

        public void PackBLDoc2XML(IBLDocument doc)
        {

        }

        /// <summary>
        /// Transforms the given cpdoc to an PBAimage that will be put into the codeplug
        /// </summary>
        /// <param name="codeplug">The codeplug to write the output to.</param>
        /// <param name="bldoc_onlyMVO">onlyMVO</param>
        public void PackCPDoc2PBA(Codeplug codeplug, IBLDocument bldoc_onlyMVO)
        {
            // Unlike PackBLDoc2PBA, this method builds no records from a BL tree; it packs
            // whatever cpDOC already holds. The product family is read from cpDOC rather than from
            // the BL document.
            if (codeplug == null)
            {
                throw new PackUnpackException("Compile process aborted", new ArgumentNullException("codeplug"));
            }

            try
            {
                this.OpenPartitionIOProviders(codeplug);
                this.codeplug = codeplug;

                PackUnpackContext context = new PackUnpackContext
                {
                    ioProviders = this.ioProviders,
                    crcGenerator = this.crcGenerator,
                    isBigEndian = this.isBigEndian,
                    validateChecksum = this.validateChecksum,
                    codeplug = this.codeplug,
                    productFamily = this.cpDOC.ProductFamily
                };

                Utility.LogHelper logHelper = new Utility.LogHelper();
                ICPWriter cpWriter = CpWriterFactory.CreateCPWriter(context, this.contextHelper, logHelper);

                // Prefix processing must finish on cpDOC before packing starts.
                using (BL.Compile.Engine.CPVisitor.PrefixCPDocumentVisitor prefixForPack = new BL.Compile.Engine.CPVisitor.PrefixCPDocumentVisitor())
                {
                    this.cpDOC.Accept(prefixForPack, codeplug);
                }

                // bldoc_onlyMVO is passed through unchanged to the packing visitor.
                PackCPDocument(codeplug, bldoc_onlyMVO, context, cpWriter, logHelper);
            }
            catch (Exception e)
            {
                if (e is PackUnpackException)
                {
                    throw;
                }

                throw new PackUnpackException("Compile process aborted" + e.Message, e);
            }
            finally
            {
                this.ClosePartitionIOProviders();
                this.codeplug = null;
            }
        }

        /// <summary>
        /// Shared final step of both pack methods. The context helper adjusts cpDOC first; then the
        /// packing visitor writes values through cpWriter into the partition images behind the
        /// context's providers.
        /// </summary>
        private void PackCPDocument(Codeplug codeplug, IBLDocument blDoc, PackUnpackContext context, ICPWriter cpWriter, Utility.LogHelper logHelper)
        {
            this.contextHelper.FixCPDocumentOnPacking(this.cpDOC);

            using (PackCPValueVisitor packVisitor = new PackCPValueVisitor(context, cpWriter, blDoc, contextHelper, logHelper))
            {
                this.cpDOC.Accept(packVisitor, codeplug);
            }
        }
    }
}
