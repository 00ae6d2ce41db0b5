/*
 * Creates business documents, registers each one with its own DocumentController, and moves them
 * between modes by casting to BLDocument. It also saves and restores them through
 * DataContractSerializer XML, and compares node properties with a backup. The factory keeps shared
 * state in the controller and in three application-wide settings. Each setter affects only later
 * calls: set the constraint level before CreateBLDocument, the unpack actions before
 * BeginEditUnpackedDocument, and the pack actions before BeginPackDocument. Backup and comparison
 * both walk the document with CollectNodesVisitor, so they see the same set of nodes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using BL.Core.Interface;
using BL.Core.Service;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core
{
    /// <summary>
    /// Makes the business documents (BLDocument) and moves them between their modes: construct
    /// (records are loaded), edit (constraints run) and pack. Documents it makes stay tracked by a
    /// DocumentController until disposed. The levels and actions set "for application" apply to
    /// the documents made or moved afterwards.
    /// </summary>
    public class DocumentFactory : IDocumentFactory
    {
        /// <summary>
        /// Holds every document created, deserialized or cloned here, so DisposeAllDocument can
        /// reach all of them.
        /// </summary>
        private readonly DocumentController controller = new DocumentController();
        /// <summary>
        /// Null until SetConstraintLevelForApplicaton is called; while null, new documents keep the
        /// level BLDocument gives them.
        /// </summary>
        private ConstraintLevel? applicationConstraintLevel;
        /// <summary>
        /// Used only by BeginEditUnpackedDocument, and only for a configuration with its MVO.
        /// </summary>
        private UnpackActions applicationUnpackActions = UnpackActions.Nothing;
        /// <summary>
        /// Used only by BeginPackDocument.
        /// </summary>
        private PackActions applicationPackActions = PackActions.Nothing;

        public IBLDocument CreateBLDocument(DocMode docMode, ProductFamily productLine)
        {
            BLDocument doc = new BLDocument(docMode) { ProductLine = productLine };
            // The application level is applied only at creation, so documents made before the
            // setter was called keep their own level.
            if (applicationConstraintLevel.HasValue)
            {
                doc.DocConstraintLevel = applicationConstraintLevel.Value;
            }
            controller.AddToControl(doc);
            return doc;
        }

        public void DisposeDocument(IBLDocument doc)
        {
            controller.RemoveFromControlAndDispose(doc);
        }

        public void DisposeAllDocument()
        {
            controller.DisposeAllDocument();
        }

        /// <summary>
        /// The cast accepts only BLDocument; any other IBLDocument implementation throws
        /// InvalidCastException, as in the other mode methods.
        /// </summary>
        public void BeginConstructDocument(IBLDocument doc)
        {
            ((BLDocument)doc).EnterConstructMode();
        }

        /// <summary>
        /// Always passes UnpackActions.Nothing, so the application's unpack actions never take
        /// effect through this path.
        /// </summary>
        public void BeginEditDocument(IBLDocument doc)
        {
            ((BLDocument)doc).EnterEditMode(UnpackActions.Nothing);
        }

        /// <summary>
        /// For a spell check: a document not yet in edit mode enters it (and is validated).
        /// </summary>
        public void BeginEditSpellingDocument(IBLDocument doc)
        {
            // A document already in edit mode is left alone and is not validated again.
            if (!doc.IsEditMode)
            {
                BeginEditDocument(doc);
            }
        }

        /// <summary>
        /// An unpacked configuration with its MVO enters edit mode with the application's unpack
        /// actions; any other document without them.
        /// </summary>
        public void BeginEditUnpackedDocument(IBLDocument doc)
        {
            ((BLDocument)doc).EnterEditMode(doc.IsCurConfiguationWiMVO ? applicationUnpackActions : UnpackActions.Nothing);
        }

        public void BeginPackDocument(IBLDocument doc)
        {
            BLDocument blDoc = (BLDocument)doc;
            // The packing flag is raised before the reset, so the reset runs on a document already
            // marked as packing.
            blDoc.IsPacking = true;
            blDoc.ResetWeakTypeTieredOutFieldsUponPacking(applicationPackActions);
        }

        public bool IsDocumentReadyForEdit(IBLDocument doc)
        {
            // The null check comes first so that IsDisposed and IsEditMode are never read on a
            // null document.
            return doc != null && !doc.IsDisposed && doc.IsEditMode;
        }

        public IBLDocument DeserializeDocumentFromXml(string docXml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(docXml)))
            {
                // Unlike CreateBLDocument, no application constraint level is applied here; the
                // document keeps the level read from the XML.
                BLDocument doc = (BLDocument)new DataContractSerializer(typeof(BLDocument)).ReadObject(reader);
                controller.AddToControl(doc);
                return doc;
            }
        }

        public void SerializeDocumentToXmlFile(IBLDocument doc, string fileName, bool docFormated = false)
        {
            // Indentation is added only when docFormated is true; the file is always written as
            // UTF-8.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = docFormated, Encoding = Encoding.UTF8 };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                new DataContractSerializer(typeof(BLDocument)).WriteObject(writer, doc);
            }
        }

        public IBLDocument CloneDocument(IBLDocument srcDoc)
        {
            StringBuilder xml = new StringBuilder();
            // The writer must be disposed, which flushes it, before the builder is read; otherwise
            // the XML may be incomplete.
            using (XmlWriter writer = XmlWriter.Create(xml))
            {
                new DataContractSerializer(typeof(BLDocument)).WriteObject(writer, srcDoc);
            }
            // Because the copy is rebuilt from XML, it is a separate object graph, and it is
            // tracked by the controller like any deserialized document.
            return DeserializeDocumentFromXml(xml.ToString());
        }

        /// <summary>
        /// Counts the record sets, records and fields under the root; detailResult has one line
        /// per record set: its name and number of records.
        /// </summary>
        public void GetSummaryDataOfDocument(IBLDocument doc, out int numRecSet, out int numRecords, out int numFields, out string detailResult)
        {
            using (SummaryVisitor visitor = new SummaryVisitor())
            {
                doc.Root.Accept(visitor);
                numRecSet = visitor.RecSets;
                numRecords = visitor.Records;
                numFields = visitor.Fields;
                detailResult = visitor.Detail.ToString();
            }
        }

        /// <summary>
        /// The comparable properties of every field, record and record set, by full name.
        /// </summary>
        public DocumentBackUpResult DoBackUpDocument(IBLDocument doc)
        {
            DocumentBackUpResult result = new DocumentBackUpResult();
            foreach (BLNode node in AllNodes(doc))
            {
                result.AddBackUpItem(node.FullName, new NodeBackupItem(node.FullName, node.ComparablePropertyInfo()));
            }
            return result;
        }

        /// <summary>
        /// One result for each node whose properties differ from its backup, and for each node the
        /// backup does not hold (no old values).
        /// </summary>
        public IList<CompareResult> CmpDocumentWithBackUpData(IBLDocument doc, DocumentBackUpResult backUpResult)
        {
            return Compare(doc, backUpResult, null);
        }

        /// <summary>
        /// As CmpDocumentWithBackUpData, for the nodes named in comparePropInfo only, on the
        /// properties listed for each.
        /// </summary>
        public IList<CompareResult> CmpDocumentWithBackDataForCompile(IBLDocument doc, DocumentBackUpResult backUpResult, IDictionary<string, List<string>> comparePropInfo)
        {
            return Compare(doc, backUpResult, comparePropInfo);
        }

        public IList<CompareResult> CmpDocumentWithOtherDocument(IBLDocument doc, IBLDocument sourceDoc)
        {
            // The source document is backed up first, so old values come from sourceDoc and new
            // values come from doc.
            return Compare(doc, DoBackUpDocument(sourceDoc), null);
        }

        public void SetConstaintLevel(ConstraintLevel level, IBLDocument doc)
        {
            ((BLDocument)doc).DocConstraintLevel = level;
        }

        public void SetConstraintLevelForApplicaton(ConstraintLevel level)
        {
            applicationConstraintLevel = level;
        }

        public void SetUnpackActionsForApplicaton(UnpackActions unpackActions)
        {
            applicationUnpackActions = unpackActions;
        }

        public void SetPackActionsForApplicaton(PackActions packActions)
        {
            applicationPackActions = packActions;
        }

        public ConstraintLevel GetConstraintLevel(IBLDocument doc)
        {
            return ((BLDocument)doc).DocConstraintLevel;
        }

        public void ConsAccStart()
        {
            ConsACCSingleTon.Factory.ConsAccStart();
        }

        public IList<string[]> ConsAccStopAndRetrieveLastLog()
        {
            return ConsACCSingleTon.Factory.ConsAccStopAndRetrieveLastLog();
        }

        /// <summary>
        /// Resets the document's invalid fields to their defaults. The document stays the same
        /// object.
        /// </summary>
        public void AutoCorrectFields(ref IBLDocument doc)
        {
            // Only IField entries from the invalid list are visited; records and sets in that list
            // are ignored.
            using (Visitor visitor = new AutoCorrectVisitor())
            {
                foreach (IField field in doc.GetInvalidNodeList().OfType<IField>())
                {
                    field.Accept(visitor);
                }
            }
        }

        private static IList<BLNode> AllNodes(IBLDocument doc)
        {
            using (CollectNodesVisitor visitor = new CollectNodesVisitor())
            {
                doc.Root.Accept(visitor);
                return visitor.Nodes;
            }
        }

        private static IList<CompareResult> Compare(IBLDocument doc, DocumentBackUpResult backUpResult, IDictionary<string, List<string>> comparePropInfo)
        {
            IList<CompareResult> results = new List<CompareResult>();
            foreach (BLNode node in AllNodes(doc))
            {
                List<string> props = null;
                // The filter is looked up by the node's short Name, while backups are keyed by
                // FullName. Nodes not named in the filter are skipped, and for named nodes props
                // holds the property names to compare.
                if (comparePropInfo != null && !comparePropInfo.TryGetValue(node.Name, out props))
                {
                    continue;
                }
                IDictionary<string, object> newValues = node.ComparablePropertyInfo();
                // oldValues is null when the backup has no entry for the node; that alone later
                // makes the node a result.
                IDictionary<string, object> oldValues = backUpResult.ContainsKey(node) ? backUpResult.GetNodeBackUpItem(node).NodeProps : null;
                List<FieldProperty> fieldProps = new List<FieldProperty>();
                // Without a filter, the node's current properties drive the comparison, so a
                // property that exists only in the backup is never reported.
                foreach (string name in props ?? newValues.Keys.ToList())
                {
                    object newValue = newValues.ContainsKey(name) ? newValues[name] : null;
                    // A property missing on either side counts as null. A listed property absent
                    // from both sides therefore compares equal, because Equals(null, null) is
                    // true.
                    object oldValue = oldValues != null && oldValues.ContainsKey(name) ? oldValues[name] : null;
                    fieldProps.Add(new FieldProperty { Name = name, OldValue = oldValue, NewValue = newValue, IsDifferent = !SameValue(oldValue, newValue) });
                }
                // For example, a node in the backup whose props all match is skipped, while a node
                // missing from the backup is always added, even with no differences.
                if (oldValues == null || fieldProps.Any(item => item.IsDifferent))
                {
                    results.Add(new CompareResult
                    {
                        Node = node,
                        OldValues = oldValues,
                        NewValues = newValues,
                        SelValues = fieldProps.ToDictionary(item => item.Name, item => item.IsDifferent),
                        LstFieldProp = fieldProps,
                    });
                }
            }
            return results;
        }

        // Arrays (choices, range sections) are compared item by item.
        private static bool SameValue(object oldValue, object newValue)
        {
            // Strings are excluded so they are compared whole with Equals rather than character by
            // character.
            if (oldValue is System.Collections.IEnumerable oldItems && !(oldValue is string)
                && newValue is System.Collections.IEnumerable newItems && !(newValue is string))
            {
                List<object> a = oldItems.Cast<object>().ToList();
                List<object> b = newItems.Cast<object>().ToList();
                // For example, {1, 2} and {1, 2} match item by item even though Equals on two
                // arrays compares references. The count check is needed because Zip stops at the
                // shorter list, so {1} and {1, 2} would otherwise match. Nested collections
                // recurse through SameValue.
                return a.Count == b.Count && a.Zip(b, SameValue).All(same => same);
            }
            // Also covers the case where only one side is a collection or is null: Equals then
            // returns false unless both sides are null.
            return Equals(oldValue, newValue);
        }

        private class CollectNodesVisitor : SameOperationVisitor
        {
            public List<BLNode> Nodes { get; } = new List<BLNode>();

            protected override void SameOperation(INode node)
            {
                // The cast throws InvalidCastException for any node that is not a BLNode.
                Nodes.Add((BLNode)node);
            }
        }

        private class SummaryVisitor : Visitor
        {
            /// <summary>
            /// Public counters, read by GetSummaryDataOfDocument after the walk ends.
            /// </summary>
            public int RecSets;
            public int Records;
            public int Fields;
            public StringBuilder Detail = new StringBuilder();

            public override void VisitField(IField field) => Fields++;

            /// <summary>
            /// Although the parameter is named set, it receives a record.
            /// </summary>
            public override void VisitRecord(IRecord set) => Records++;

            public override void VisitRecSet(IRecSet set)
            {
                RecSets++;
                // For example, a set at path "A/B" holding 3 records adds the line "A/B: 3
                // records".
                Detail.AppendLine(set.FullRelPath + ": " + set.TotalNum + " records");
            }
        }
    }
}
