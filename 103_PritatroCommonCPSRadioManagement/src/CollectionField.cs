/*
 * Wraps a record set as a UI field whose content is a collection of embedded sets, reached through
 * its SetCategory. For copy it writes each set as a "set" element inside a "collection" element.
 * For paste it matches existing sets to those elements: categories of constant size only update
 * and reorder the matched sets, while variable-size ones also queue unmatched clipboard elements
 * to add and unmatched sets to remove on the paste context. CSV import works the same way, queuing
 * adds and removals on the import context instead of changing the collection itself. Accept, paste
 * and import read SetCategory without a null check, so it must be assigned first.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.ResourceRepository;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    [DebuggerDisplay("Label: {Label}")]
    public class CollectionField : FieldBase
    {
        #region Private Field

        /// <summary>
        /// Backing field for SetCategory; only the property setter assigns it, so the category's
        /// Parent always points back to this field.
        /// </summary>
        private SetCategory setCategory;

        #endregion

        #region Constructor and Destructor

        public CollectionField(IRecSet node)
            : base(node)
        {
            RecSet = node;
        }

        #endregion

        #region Public Property

        public int Count
        {
            // Counts the records of RecSet on every read; nothing is cached.
            get{return RecSet.Count();}
        }

        public override bool IsValid
        {
            get { return RecSet.UIValid; }
        }

        public override bool IsVisible
        {
            get
            {
                // A hidden record set always hides the field; when a category is attached, the
                // category's own Visible flag must also be true.
                bool visible = true;
                if (SetCategory != null)
                {
                    visible = RecSet.UIVisible;
                    if (visible == false)
                    {
                        return visible;
                    }
                    return SetCategory.Visible;
                }

                return RecSet.UIVisible;
            }
        }

        public SetCategory SetCategory
        {
            get { return setCategory; }
            // The value must be non-null, because the setter links it back to this field through
            // its Parent.
            set
            {
                setCategory = value;
                setCategory.Parent = this;
            }
        }

        public IRecSet RecSet { get; }
        #endregion

        #region Public Method

        public override void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            // Also raises a change for SetCategory so that bindings to the category refresh
            // together with the field.
            RaisePropertyChanged("SetCategory");
        }

        public override void Accept(UIVisitor v, object context)
        {
            // Visitors are passed on to the category, so they see the embedded sets rather than
            // this field.
            SetCategory.Accept(v, context);
        }

        protected override XElement ToCopyOverride()
        {
            if (SetCategory == null)
            {
                return null;
            }

            // The value of the field with this name becomes the set's "key" attribute, used for
            // matching on paste.
            string weakTypeFieldName = SetCategory.RecSet.WeakTypeFieldName;
            // Falls back to Name when the field has no label.
            XElement result = new XElement("collection", new XAttribute("name", Label ?? Name));

            foreach (Set set in SetCategory.Sets)
            {
                // Each set is identified in one of three ways: by alias, by its column values (no
                // extra attribute), or by its Position as "index".
                XElement setElement = new XElement("set", new XAttribute("name", set.SetType));

                if (CopyPasteUtility.IsIdentifiedByAlias(set))
                {
                    XAttribute attribute = new XAttribute("alias", set.Alias);
                    setElement.Add(attribute);
                }
                else if (CopyPasteUtility.IsIdentifiedByColumn(set))
                {

                    //Nothing to do. Will identified by column values
                }
                else
                {
                    //Add "index" attributes only when there is no Key present for set cetegory
                    XAttribute attribute = new XAttribute("index", set.Position);
                    setElement.Add(attribute);
                }
                // Stays null unless a weak-type field has a non-empty value; if several match, the
                // last one wins.
                string setMatchingAttribute = null;

                foreach (FieldBase field in set.Fields)
                {
                    XElement fieldXElement = field.ToCopy();
                    setElement.Add(fieldXElement);

                    if (string.Equals(field.Name, weakTypeFieldName) && !string.IsNullOrEmpty(fieldXElement.Value))
                    {
                        setMatchingAttribute = fieldXElement.Value;
                    }
                }

                if (setMatchingAttribute != null)
                {
                    setElement.Add(new XAttribute("key", setMatchingAttribute));
                }

                result.Add(setElement);
            }

            return result;
        }

        /// <summary>
        /// Handles categories whose size cannot change, so sets are never added or removed. Each
        /// matched set is pasted at once and also recorded in EmbeddedSetsToPaste. The result is
        /// Changed if any embedded paste reports Changed.
        /// </summary>
        private PasteResult PasteConstElementNumberColection(XElement collectionElement, PasteSetContext pasteSetContext)
        {
            PasteResult pasteResult = PasteResult.Unchanged;
            Dictionary<Set, int> setIndexForPaste = new Dictionary<Set, int>();
            foreach (Set set in SetCategory.Sets)
            {
                XElement setMatchToPaste = CopyPasteUtility.GetMatchXElement(set, collectionElement, SetCategory, true);

                //Add to clipboard if we have match
                if (setMatchToPaste != null)
                {
                    PasteSetContext setPasteContext = new PasteSetContext
                    {
                        Set = set,
                        Clipboard = setMatchToPaste,
                        PasteContext = pasteSetContext.PasteContext
                    };

                    pasteSetContext.EmbeddedSetsToPaste.Add(setPasteContext);

                    PasteResult embeddedSetPasteResult = set.PasteFrom(setPasteContext);
                    if (embeddedSetPasteResult == PasteResult.Changed)
                    {
                        pasteResult = PasteResult.Changed;
                    }

                    if (SetCategory.IsSortSupported)
                    {
                        // The target position is the clipboard element's index among its siblings;
                        // for example, the third "set" element gives 2.
                        int xElementPosition = setMatchToPaste.ElementsBeforeSelf().Count();
                        setIndexForPaste.Add(set, xElementPosition);
                    }
                }
                else if (SetCategory.IsSortSupported)
                {
                    //if there is no match to paste then add set at last position(in set collection)
                    int searchIndex = SetCategory.Sets.Count - 1;
                    // An unmatched set is sent to the last index; with 5 sets that is 4.
                    setIndexForPaste.Add(set, searchIndex);
                }
            }
            SortSets(setIndexForPaste);
            return pasteResult;
        }

        /// <summary>
        ///  Sorts the embedded sets at UI
        /// </summary>
        private void SortSets(Dictionary<Set, int> setIndexForPaste)
        {
            // For each entry, the offset from the set's current index to its target is computed. A
            // set at 4 with target 1 gives MoveRecord(4, -3). Entries already in place, or whose
            // target is at or beyond the set count, are skipped.
            if (SetCategory.IsSortSupported)
            {
                int setCount = SetCategory.Sets.Count;
                foreach (KeyValuePair<Set, int> item in setIndexForPaste)
                {
                    int fromIndex = SetCategory.Sets.IndexOf(item.Key);
                    int index = item.Value - fromIndex;
                    if (index != 0 && item.Value < setCount)
                    {
                        RecSet.MoveRecord(fromIndex, index);
                        // Refreshing after each move keeps SetCategory.Sets in the new order, so
                        // the next IndexOf sees current positions.
                        SetCategory.Refresh(false);
                    }
                }
                // The document is marked modified whenever sorting is supported, even if no record
                // moved.
                SetCategory.BLDocument.SetModifyFlag();
            }
        }

        /// <summary>
        /// Handles variable-size categories. Existing sets that match are pasted, clipboard
        /// elements with no matching set are queued for adding, and sets with no match are queued
        /// for removal. All adding and removing is left to the caller through the context.
        /// </summary>
        private PasteResult PasteVariableElementNumberColection(XElement collectionElement, PasteSetContext pasteSetContext)
        {
            var pasteResult = PasteResult.Unchanged;

            // Holds a (SetType, matching attribute) pair for each matched set; step 2 uses it to
            // find clipboard elements that are still unmatched.
            List<System.Tuple<string, string>> pastedSets = new List<System.Tuple<string, string>>();
            List<Set> setsNotMatching = new List<Set>();
            Dictionary<Set, int> setIndexForPaste = new Dictionary<Set, int>();
            //Step 1.0: Sort the set, If there is no set available in existing tree for the set available in clipboard
            foreach (Set set in SetCategory.Sets)
            {
                var setMatchToPaste = CopyPasteUtility.GetMatchXElement(set, collectionElement, SetCategory, true);

                //Add to clipboard if we have match
                if (setMatchToPaste != null)
                {
                    var setPasteContext = new PasteSetContext() { Set = set, Clipboard = setMatchToPaste, PasteContext = pasteSetContext.PasteContext };
                    pasteSetContext.EmbeddedSetsToPaste.Add(setPasteContext);

                    var embeddedSetPasteResult = set.PasteFrom(setPasteContext);
                    if (embeddedSetPasteResult == PasteResult.Changed)
                    {
                        pasteResult = PasteResult.Changed;
                    }

                    string attributeForMatching = CopyPasteUtility.GetSetMatchingAttribute(set);
                    pastedSets.Add(new System.Tuple<string, string>(set.SetType, attributeForMatching));
                    if (SetCategory.IsSortSupported)
                    {
                        int xElementPosition = setMatchToPaste.ElementsBeforeSelf().Count();
                        setIndexForPaste.Add(set, xElementPosition);
                    }
                }
                else
                {
                    setsNotMatching.Add(set);
                }

            }

            //Step 2.0: Get the posision of set from where paste has to be done, If no match found, add the set
            foreach (XElement pasteInputSet in collectionElement.Elements())
            {
                // Remove deletes only one equal pair. If two clipboard elements share a pair but
                // only one set matched it, the second element is queued for adding.
                var attributeForMatching = CopyPasteUtility.GetSetMatchingAttribute(pasteInputSet);
                var setIdentificationPair = new System.Tuple<string, string>(pasteInputSet.Attribute("name")?.Value, attributeForMatching);
                if (!pastedSets.Remove(setIdentificationPair))
                {
                    // The element is only queued here; the new set is created later from this
                    // tuple.
                    pasteSetContext.SetsToAdd.Add((SetCategory, pasteInputSet));
                    pasteResult = PasteResult.Changed;
                }
            }

            //Step 3.0: Remove all set which had no match
            if (setsNotMatching.Any())
            {
                // Removal is also deferred; the whole list of unmatched sets goes to the context
                // as one entry.
                pasteSetContext.SetsToRemove.Add((SetCategory, setsNotMatching));
                pasteResult = PasteResult.Changed;
            }

            SortSets(setIndexForPaste);

            return pasteResult;
        }

        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            // Equal minimum and maximum capacity means the collection has a fixed size, so only
            // update and reorder are possible.
            if (SetCategory.MinCapacity == SetCategory.MaxCapacity)
            {//Set of constant size
                return PasteConstElementNumberColection(xmlElement, pasteSetContext);
            }
            else
            {//Set is variable size
                return PasteVariableElementNumberColection(xmlElement, pasteSetContext);
            }
        }

        /// <summary>
        /// When the CSV field is a delete, every set is queued for removal. Otherwise, if the CSV
        /// field has values, sets whose weak type does not match are queued for removal and the
        /// matching ones import it. pasteResult holds the result of the last imported set, and
        /// later steps may raise it to Changed.
        /// </summary>
        protected override PasteResult ImportFromOverride(CsvField csvField, ImportCSVToSetContext importCSVToSetContext)
        {
            PasteResult pasteResult = PasteResult.Unchanged;

            List<string> collectionFieldsToImport = new List<string>();
            List<Set> setsNotMatching = new List<Set>();
            foreach (Set set in SetCategory.Sets)
            {
                if(csvField.IsDelete)
                {
                    setsNotMatching.Add(set);
                    // Recording the type stops the row from being treated as new below, so a
                    // delete never adds a set.
                    collectionFieldsToImport.Add(set.SetType);
                }
                else if(ImportExportUtility.IsAnyOfTheCSVFieldHasValue(csvField.Fields))
                {
                    bool isWeakTypeMatched = ImportExportUtility.IsWeakTypeMatched(SetCategory, set, csvField);
                    if (!isWeakTypeMatched)
                    {
                        setsNotMatching.Add(set);
                        continue;
                    }
                    // Each embedded import gets its own context but shares the status context, so
                    // all statuses are gathered in one place.
                    ImportCSVToSetContext embeddedSetTestArgs = new ImportCSVToSetContext() { CurrentSet = set, CurrentCsvField = csvField, ImportStatusContext = importCSVToSetContext.ImportStatusContext };
                    // Call set controller with this 
                    pasteResult = set.ImportCSVFrom(embeddedSetTestArgs);
                    collectionFieldsToImport.Add(set.SetType);
                }
            }

            // Canno find an element in set hence this is newly added...
            if (!collectionFieldsToImport.Remove(csvField.Name))
            {
                // Reached when no processed set had the CSV field's name as its type, so the row
                // describes a new set. A row with values that is not a delete is queued for
                // adding; a delete row with values is only reported as skipped.
                if (ImportExportUtility.IsAnyOfTheCSVFieldHasValue(csvField.Fields))
                {
                    if (!csvField.IsDelete)
                    {
                        importCSVToSetContext.SetsToAdd.Add((SetCategory, csvField));
                        pasteResult = PasteResult.Changed;
                    }
                    else
                    {
                        importCSVToSetContext.ImportStatusContext.Statuses.ImportSetAddingFailed(this.SetCategory, Resources.RMC_AddSet_Skipped_DueTo_Delete, string.Empty);
                    }
                }
            }
            // if there are items in set not matching,  delete them...
            if (setsNotMatching.Count > 0)
            {
                // Sets are queued here rather than removed, so removal is carried out later by the
                // caller.
                importCSVToSetContext.SetsToRemove.Add((SetCategory, setsNotMatching));
                pasteResult = PasteResult.Changed;
            }
            return pasteResult;
        }

        #endregion
    }
}
