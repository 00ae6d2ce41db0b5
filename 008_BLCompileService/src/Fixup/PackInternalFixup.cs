/*
 * Runs the fixups a document needs when it is packed: it tells the document factory that packing
 * of the document begins and then, when a global switch is on, walks the document tree with a
 * visitor that appends default records for labtool embedded sets.
 */
using BL.Compile.Definitions.RFHandler;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Utility;
using BL.Compile.Metadata;
using BL.Compile.Metadata.Service;
using BL.Compile.Service.BLVisitors;
using BL.Compile.Service.Resolver;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Service.Fixup
{
    /// <summary>
    /// This class should be instantiated and called only by PackService. Please do not 
    /// instantiate or invoke it outside, especially from ManualCB.
    /// </summary>
    internal class PackInternalFixup
    {
        /// <summary>
        /// The class keeps no state, so one shared instance serves every call.
        /// </summary>
        internal static PackInternalFixup Instance { get; } = new PackInternalFixup();

        internal PackInternalFixup()
        {
        }

        internal void ExecuteInConstructMode(IBLDocument doc, IFixupService msgSender)
        {
            // This runs before the optional append, so any records added below are added after the
            // factory has been told that packing began.
            DocumentFactorySingleTon.Factory.BeginPackDocument(doc as IBLDocumentInternal);
            if (CompileGlobalSwitch.WhetherAppendDefaultRecordsForLabtoolEmbeddedSet)
            {
                AppendDefaultRecordsForLabtoolEmbeddedSet(doc);
            }
        }

        private void AppendDefaultRecordsForLabtoolEmbeddedSet(IBLDocument doc)
        {
            // The using block disposes the visitor once the walk ends, even if Accept throws.
            using (var visitor = new AppendRecordsForLabtoolSetVisitor())
            {
                doc.Root.Accept(visitor);
            }
        }
    }
}
