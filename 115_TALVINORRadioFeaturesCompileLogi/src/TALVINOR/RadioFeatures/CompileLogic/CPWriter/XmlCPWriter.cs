/*
 * Base for writers that build one XML document and emit it as a single tagged block. Subclasses
 * supply the tag, the supported block names and the Document. WriteBlockHeader hands each
 * supported record to a handler with the document root, and WriteCPTailer frames and writes the
 * document only if at least one block was handled.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    internal abstract class XmlCPWriter : BL.Compile.Interface.CPWriter, ILeaf
    {
        #region properties

        /// <summary>
        /// Set once a block has been handled; it decides whether WriteCPTailer writes anything.
        /// </summary>
        protected bool needPack;

        /// <summary>
        /// Must be assigned before the first supported block, because WriteBlockHeader hands
        /// Document.DocumentElement to the handler.
        /// </summary>
        protected XmlDocument Document { get; set; }

        /// <summary>
        /// Written as the first four bytes of the output block.
        /// </summary>
        public abstract FileTag Tag { get;}

        public abstract bool IsBlockSupport(string blockName);

        #endregion

        #region CPWriter
        public override ItemContext CreateItemContext()
        {
            return new ItemContext();
        }

        internal XmlCPWriter(CPWriterContext context)
        {
            Context = context;
            needPack = false;
        }

        #endregion

        #region CPWriter

        /// <summary>
        /// Blocks are matched by layout name; the handlers stand in two repositories (the
        /// [XmlCPHandler] and the [XmlCpHandler] ones), the first found is used. A supported block
        /// without a registered handler for the codeplug version is an error rather than being
        /// skipped.
        /// </summary>
        public override void WriteBlockHeader(ItemContext itCtx, ICPRecord record)
        {
            if (!IsBlockSupport(record.Layout.Name))
            {
                return;
            }
            var handler = XmlCPHandlerRepository.Instance.GetSpecialHandler(record.Layout.Name, record.Document.CodeplugVersion)
                ?? XmlCpHandlerRepository.Instance.GetSpecialHandler(record.Layout.Name, record.Document.CodeplugVersion);
            if (null == handler)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture, 
                    "can't find handler for record {0}", record.Layout.Name));
            }

            handler.Handle(record, Document.DocumentElement);            
            // Set only after the handler returns, so a handler that throws leaves the flag as it
            // was.
            needPack = true;
        }

        public override void WriteCPTailer()
        {
            if (needPack)
            {
                using (var ms = new MemoryStream())
                {
                    Document.Save(ms);
                    // The layout is a 4-byte tag, a 4-byte length and then the XML bytes; for
                    // example, a 500-byte document produces a 508-byte array.
                    var byteArray = new byte[ms.Length + sizeof(int) + sizeof(int)];
                    Array.Copy(BitConverter.GetBytes((int)Tag), 0, byteArray, 0, sizeof(int));
                    Array.Copy(BitConverter.GetBytes((int)ms.Length), 0, byteArray, sizeof(int), sizeof(int));
                    // Save leaves the stream position at the end, so without this rewind Read
                    // would copy nothing.
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.Read(byteArray, sizeof(int) + sizeof(int), (int)ms.Length);
                    Context.IOProviders.First().Value.WriteAllBytes(byteArray);
                }
            }
        }
        #endregion
    }
}
