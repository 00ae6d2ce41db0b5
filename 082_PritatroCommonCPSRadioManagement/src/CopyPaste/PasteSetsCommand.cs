/*
 * Pastes set data, held as XML text on the clipboard, into the set categories of a configuration
 * while a progress window is shown. CanExecute parses the clipboard into _doc and checks it
 * against the selection. ExecuteCmd reuses that parsed _doc, so CanExecute must have run first on
 * the same instance. ExecutePasteSets runs up to two or four rounds over the selected categories,
 * and PasteCollection runs repeat passes per category that overwrite matching sets and queue
 * missing ones. OverwriteSet repeats per set while a repaste is requested, and every status is
 * gathered in one shared PasteContext.
 */
using BL.Core.Interface;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.Progressbar;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    internal class PasteSetsCommand : ProgressReportingGuiCommand, IPasteSetsCommand
    {
        /// <summary>
        /// Parsed clipboard content, written by CanExecute and read by ExecuteCmd and its helpers;
        /// null when the clipboard held no text or malformed XML.
        /// </summary>
        private XDocument _doc;
        private readonly IClipboard _clipboard;
        /// <summary>
        /// Round limits for ExecutePasteSets: 2 when merging into selected categories, and 2 + 2 =
        /// 4 when the whole configuration is pasted.
        /// </summary>
        private const int PasteIterationCountForSingleCategory = 2;
        private const int PasteIterationCountForConfiguration = PasteIterationCountForSingleCategory + 2;
        private const int ExpectedParamCount = 1;
        /// <summary>
        /// Shares passed to SetNextStep: the first round gets 0.89, while the last round and each
        /// repeat pass get 0.97.
        /// </summary>
        private const double PercentageOfFirstIteration = 0.89;
        private const double MaxPercentagePerIteration = 0.97;
        /// <summary>
        /// PasteCollection allows at least 5 passes per category, or one per existing set if there
        /// are more; OverwriteSet stops after 10 passes per set.
        /// </summary>
        private const int MinIterations = 5;
        private const int MaxIterations = 10;

        public PasteSetsCommand()
            : this(new DefaultClipboard())
        {
        }

        /// <summary>
        /// The clipboard source is injected so text can come from something other than the system
        /// clipboard; the public constructor uses DefaultClipboard.
        /// </summary>
        internal PasteSetsCommand(IClipboard clipboard)
        {
            _clipboard = clipboard;
        }

        public override bool CanExecute(params object[] paras)
        {
            // Accepts exactly one argument, and only a PasteSetsCommandArgs; anything else,
            // including a null array, disables the command.
            if (paras?.Length != ExpectedParamCount || !(paras[0] is PasteSetsCommandArgs args))
            {
                return false;
            }

            SelectedType selectionType = args.SelectionType;
            var selectedSetCategories = args.SelectedItems;

            // Parsing here also primes _doc for ExecuteCmd, so the clipboard is read when the
            // command is checked, not when it runs.
            _doc = LoadXmlFromClipboard();
            if (_doc == default)
            {
                return false;
            }

            // A whole-configuration selection skips content detection and validates the document
            // as a full configuration.
            if (selectionType == SelectedType.AllSetCategories)
            {
                return CopyPasteUtility.ValidateConfiguration(_doc);
            }

            XmlContentType docContentType = CopyPasteUtility.DetectXmlContent(_doc);
            if (docContentType == XmlContentType.SingleCategory && selectionType == SelectedType.SingleSetCategory)
            {
                return CopyPasteUtility.ValidateSingleCategoryOnSingleCategory(_doc, selectedSetCategories);
            }

            // Last valid case: a single collection element pasted onto a collection field; every
            // other mix of content and selection returns false.
            return docContentType == XmlContentType.CollectionXElement
                && selectionType == SelectedType.CollectionField
                && CopyPasteUtility.ValidateSingleCollectionFromSingleCategory(_doc, selectedSetCategories);
        }

#pragma warning disable CA2000 // Dispose objects before losing scope,xd is used.
        private XDocument LoadXmlFromClipboard()
        {
            try
            {
                string xmlStr = _clipboard.PeekText();
                // Null text gives a null document; malformed text throws XmlException, which also
                // maps to null, while other exceptions propagate.
                return xmlStr == default ? default : XDocument.Parse(xmlStr);
            }
            catch (XmlException)
            {
                return default;
            }
        }
#pragma warning restore CA2000 // Dispose objects before losing scope,xd is used.

        /// <summary>
        /// Bundles the inputs of one paste; PasteCollection builds one with a null set for a whole
        /// category, and CheckOriginalSetCategory builds one per matched set.
        /// </summary>
        public PasteSetContext GeneratePasteSetContext(SetCategory setCategory, Set set, XElement xElement, PasteContext pasteContext)
        {
            return new PasteSetContext
            {
                SetCategory = setCategory,
                Set = set,
                Clipboard = xElement,
                PasteContext = pasteContext
            };
        }

        /// <summary>
        /// Overwrites one existing set from its clipboard element, repeating passes while
        /// AddSetsAndPasteFields reports a repaste is needed, up to MaxIterations. changedSets is
        /// advanced by AddSetsAndPasteFields on each pass, plus once at the end if PasteFrom
        /// succeeded on any pass, however many passes succeeded.
        /// </summary>
        public void OverwriteSet(
            PasteSetContext pasteSetContext,
            IProgressRateInfo progressRateInfo,
            ref int changedSets)
        {
            int overwriteCount = 0;
            var originalSetField = false;
            Set set = pasteSetContext.Set;
            XElement selectedSetTree = pasteSetContext.Clipboard;
            PasteContext pasteContext = pasteSetContext.PasteContext;
            // Each pass hands the previous AddSetsAndPasteFields instance to the next one through
            // LastInstance; it is null on the first pass.
            AddSetsAndPasteFields lastInstance = null;
            bool repastNeeded;
            do
            {
                overwriteCount += 1;

                bool isFirstOverwrite = overwriteCount == 1;
                // Repeat passes get a numbered step name; for example, the third pass of a step
                // named "Set A" is "Set A <###3>".
                string progressRateInfoName = isFirstOverwrite ? progressRateInfo.Name : FormattableString.Invariant($"{progressRateInfo.Name} <###{overwriteCount}>");
                IProgressRateInfo setProgressRateInfo = progressRateInfo?.SetNextStep(progressRateInfoName, MaxPercentagePerIteration);
                // Start and finish are reported on the parent info, while the per-pass child info
                // goes to AddSetsAndPasteFields.
                ReportProgressStartCurrentStep(progressRateInfo);

                // PasteFrom is tried only when there is clipboard content; a success on any pass
                // sets the flag that adds one to changedSets after the loop.
                if (selectedSetTree != null && set.PasteFrom(pasteSetContext) == PasteResult.Success)
                {
                    originalSetField = true;
                }

                new RemoveSets
                {
                    PasteSetContext = pasteSetContext
                }.Invoke();

                // IsEmbeddedSet is true on this per-set path; PasteCollection passes false.
                AddSetsAndPasteFields addSetsAndPasteFields = new AddSetsAndPasteFields
                {
                    PasteSetsCommand = this,
                    PasteSetContext = pasteSetContext,
                    ProgressRateInfo = setProgressRateInfo,
                    LastInstance = lastInstance,
                    FirstIteration = isFirstOverwrite,
                    IsEmbeddedSet = true
                };
                addSetsAndPasteFields.Invoke(ref changedSets, out repastNeeded);
                lastInstance = addSetsAndPasteFields;

                ReportProgressFinishCurrentStep(progressRateInfo);
            } while (overwriteCount < MaxIterations & repastNeeded);

            if (originalSetField)
            {
                changedSets += 1;
            }
        }

        /// <summary>
        /// Relies on _doc from CanExecute and on paras[0] being a PasteSetsCommandArgs, which
        /// CanExecute checked. Returns null when no selection is given or the document has no
        /// elements.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            var arguments = (PasteSetsCommandArgs)paras[0];
            var selectedSetCategories = arguments.SelectedItems;
            var selectedType = arguments.SelectionType;
            int elementCountTotal = Utlity.GetElementCount(_doc);
            if (selectedSetCategories != null && elementCountTotal > 0)
            {
                // A collection element pasted on a collection field is first redirected to the
                // embedded categories; all other cases paste straight into the selected
                // categories.
                if (CopyPasteUtility.DetectXmlContent(_doc) == XmlContentType.CollectionXElement
                    && selectedType == SelectedType.CollectionField)
                {
                    return PrepareAndExecutePasteEmbeddedSets(selectedSetCategories, selectedType, elementCountTotal);
                }
                return ExecutePasteSets(selectedSetCategories, selectedType, elementCountTotal);
            }

            return default;
        }

        /// <summary>
        /// Runs rounds over all selected categories, pasting each category's matching clipboard
        /// subtree, and repeats while the last round changed any set. For example, a
        /// whole-configuration paste allows 4 rounds, but if round 2 changes nothing it stops after
        /// round 2.
        /// </summary>
        private object ExecutePasteSets(
            System.Collections.Generic.IDictionary<SetCategory, System.Collections.Generic.List<Set>> selectedSetCategories,
            SelectedType selectionType,
            int elementCountTotal)
        {
            string operation = FormattableString.Invariant($"[{"Paste Sets"}] - <{Utlity.GetElementCountString(_doc)}>");
            using (PerformanceMeasure.StartNewAutomatic(new OperationInfo("Paste Sets", operation)))
            {
                // Any selection short of the whole configuration merges, so existing sets missing
                // from the clipboard are kept; without merge they are removed.
                bool withMerge = selectionType != SelectedType.AllSetCategories;
                int iterationCount = withMerge ? PasteIterationCountForSingleCategory : PasteIterationCountForConfiguration;
                int iteration = 0;
                int changedSetsTotal;
                var pasteContext = new PasteContext();
                IBLDocument document = default;
                // Overall progress is scaled on the total element count of the clipboard document
                // and is replaced on each execution.
                BaseProgressRateInfo = new ProgressRateInfo(elementCountTotal);
                do
                {
                    iteration += 1;
                    IProgressRateInfo iterationProgressRateInfo = GetIterationProgressRateInfo(iterationCount, iteration);

                    // Reset each round, so the loop condition reflects only the latest round.
                    changedSetsTotal = 0;
                    foreach (var item in selectedSetCategories)
                    {
                        SetCategory setCategory = item.Key;
                        // Categories with no force-load name cannot be matched to clipboard
                        // content and are skipped.
                        string setCategoryNameForForceLoad = ConfigEditorUtility.GetSetCategoryNameFromForceLoadTargetSetType(setCategory);
                        if (string.IsNullOrEmpty(setCategoryNameForForceLoad))
                        {
                            continue;
                        }
                        // Searches only the children of the root's first child element for one
                        // whose name attribute equals the category name, compared ordinally.
                        XElement selectedSetTree = _doc.Elements().First().Elements().FirstOrDefault(el => { XAttribute bofAttribute = el.Attribute("name"); return bofAttribute != default && setCategoryNameForForceLoad.Equals(bofAttribute.Value, StringComparison.Ordinal); });
                        if (selectedSetTree == default)
                        {
                            continue;
                        }

                        // The document is taken from the first category that has clipboard
                        // content, and it is flagged as modified after each round.
                        if(document == default)
                        {
                            document = setCategory.BLDocument;
                        }

                        int collectionElementCount = Utlity.GetElementCount(selectedSetTree);
                        // Each category's step is sized by the element count of its own subtree.
                        IProgressRateInfo collectionProgressInfo = iterationProgressRateInfo?.SetNextStep(setCategory.UIName, collectionElementCount);

                        ReportProgressStartCurrentStep(iterationProgressRateInfo);

                        int changedSets = 0;
                        PasteCollection(setCategory, selectedSetTree, collectionProgressInfo, ref changedSets, pasteContext, withMerge);
                        changedSetsTotal += changedSets;
                        // Refresh(false) runs after every category paste, whether or not any set
                        // changed.
                        setCategory.Refresh(false);

                        ReportProgressFinishCurrentStep(iterationProgressRateInfo);
                    }

                    document?.SetModifyFlag();
                    ReportProgress();
                } while (iteration < iterationCount && changedSetsTotal > 0);

                // Notifies once, using the key of the first selected category.
                SetEditorUpdateNotifier.AfterPaste(selectedSetCategories.FirstOrDefault().Key);

                //Release objects after paste to avoid cached xml document from memory to avoid interruption on init document.
                MemoryCleaner.CleanGarbageFromMemory();

                // Statuses from every round and category, including failed removals, are returned
                // together.
                return new PasteCommandResult(pasteContext.Statuses.ToArray());
            }
        }

        /// <summary>
        /// Pastes one category's clipboard subtree in passes. Each pass overwrites matching
        /// existing sets (first pass only), removes unmatched sets when not merging, queues
        /// clipboard elements that have no match, and lets AddSetsAndPasteFields add them. Passes
        /// repeat while a repaste is requested, up to max(5, existing set count): 5 for a category
        /// with 3 sets, 12 for one with 12.
        /// </summary>
        private void PasteCollection(
            SetCategory setCategory,
            XElement clipboard,
            IProgressRateInfo progressRateInfo,
            ref int changedSets,
            PasteContext pasteContext,
            bool withMerge = true)
        {
            int cloneCount = Utlity.GetElementCount(clipboard);
            int iterationCount = Math.Max(MinIterations, setCategory.Sets.Count);
            var repastNeeded = false;
            int iteration = 0;
            AddSetsAndPasteFields lastInstance = null;
            // A single context is reused across passes; each pass queues the clipboard sets still missing.
            var pasteSetContext = GeneratePasteSetContext(setCategory, default, clipboard, pasteContext);
            do
            {
                iteration += 1;
                // Counts the sets changed in this pass only; it is added to changedSets only when
                // positive.
                int setsToOverwrite = 0;
                bool isFirstIteration = iteration == 1;
                string progressRateInfoName = isFirstIteration ? progressRateInfo.Name : FormattableString.Invariant($"{progressRateInfo.Name} <##{iteration}>");
                IProgressRateInfo iterationProgressRateInfo = progressRateInfo?.SetNextStep(progressRateInfoName, MaxPercentagePerIteration);
                ReportProgressStartCurrentStep(progressRateInfo);

                (int overwriteCount, System.Collections.Generic.List<string> notMatchedSets, System.Collections.Generic.List<Set> setsToRemove) = CheckOriginalSetCategory(setCategory, clipboard, iterationProgressRateInfo, pasteContext, withMerge, isFirstIteration);
                setsToOverwrite += overwriteCount;
                // True when any removal failed; each failure is also recorded in the pasteContext
                // statuses.
                bool removeSetsFailed = RemoveSets(setCategory, pasteContext, setsToRemove);

                IProgressRateInfo addNewSetProgressRateInfo = iterationProgressRateInfo?.SetFinalStep(setCategory.UIName);
                ReportProgressStartCurrentStep(iterationProgressRateInfo);
                // notMatchedSets holds the alias or set type of each existing set that matched.
                // Remove consumes one entry per name, so an element is queued only when no unused
                // match remains; for example, two clipboard elements named X with one existing X
                // queue the second one.
                foreach (XElement item in clipboard.Elements())
                {
                    string itemName = Utlity.GetItemName(item);
                    if (!notMatchedSets.Remove(itemName))
                    {
                        pasteSetContext.SetsToAdd.Add((setCategory, item));
                    }
                }

                var addSetsAndPasteFields = new AddSetsAndPasteFields
                {
                    PasteSetsCommand = this,
                    PasteSetContext = pasteSetContext,
                    ProgressRateInfo = addNewSetProgressRateInfo,
                    LastInstance = lastInstance,
                    FirstIteration = isFirstIteration,
                    IsEmbeddedSet = false
                };
                addSetsAndPasteFields.Invoke(ref setsToOverwrite, out repastNeeded);
                lastInstance = addSetsAndPasteFields;
                ReportProgressFinishCurrentStep(iterationProgressRateInfo);

                // The notification and the changedSets total happen only for passes that overwrote
                // or added sets.
                if (setsToOverwrite > 0)
                {
                    changedSets += setsToOverwrite;
                    SetEditorUpdateNotifier.OnPastedSet(setCategory);
                }

                ReportProgressFinishCurrentStep(progressRateInfo);
                // Stops early when a removal failed and no repaste is pending, even if passes
                // remain.
                if (removeSetsFailed && !repastNeeded)
                {
                    //This situation normally indicates the remaining new sets would not be pasted as the paste sets will not increase.
                    break;
                }
            } while (repastNeeded && iteration < iterationCount);
        }

        /// <summary>
        /// Compares each existing set of the category with the clipboard. A matched set adds its
        /// alias, or its set type when the alias equals the name, to the matched-name list. Matched
        /// sets available for copy-paste are stripped of unavailable elements and overwritten, but
        /// only on the first pass. Unmatched sets are marked for removal only when not merging. The
        /// count returned is what OverwriteSet added.
        /// </summary>
        private (int overwriteCount, System.Collections.Generic.List<string> notMatchedSets, System.Collections.Generic.List<Set> toRemove)
            CheckOriginalSetCategory(
                SetCategory setCategory,
                XElement clipboard,
                IProgressRateInfo progressRateInfo,
                PasteContext pasteContext,
                bool withMerge,
                bool firstIteration)
        {
            int overwrite = 0;
            var notMatchedSets = new System.Collections.Generic.List<string>();
            var setsToRemove = new System.Collections.Generic.List<Set>();
            foreach (Set set in setCategory.Sets)
            {
                XElement setClone = CopyPasteUtility.GetMatchXElement(set, clipboard, setCategory, false);
                if (setClone != default)
                {
                    if (!string.Equals(set.Alias, set.Name))
                    {
                        notMatchedSets.Add(set.Alias);
                    }
                    else
                    {
                        notMatchedSets.Add(set.SetType);
                    }

                    if (!CopyPasteUtility.IsSetUnavailableForCopyPaste(set.SetType))
                    {
                        CopyPasteUtility.RemoveElementsUnavailableForCopyPaste(setClone);
                        if (firstIteration)
                        {
                            int overwriteCount = Utlity.GetElementCount(setClone);
                            // Each overwritten set gets its own progress step, sized by its own
                            // element count.
                            IProgressRateInfo originalSetProgressRateInfo = progressRateInfo?.SetNextStep(Utlity.GetStepName(set), overwriteCount);
                            ReportProgressStartCurrentStep(progressRateInfo);
                            PasteSetContext pasteSetContext = GeneratePasteSetContext(setCategory, set, setClone, pasteContext);
                            OverwriteSet(pasteSetContext, originalSetProgressRateInfo, ref overwrite);
                            ReportProgressFinishCurrentStep(progressRateInfo);
                        }
                    }
                }
                else if (!withMerge)
                {
                    setsToRemove.Add(set);
                }
            }
            return (overwrite, notMatchedSets, setsToRemove);
        }

        /// <summary>
        /// Removes sets one at a time so each result is recorded per set: a failure marks the set
        /// with SetCountMinLimitReached, and a success clears that mark. Returns true if any
        /// removal failed; a null or empty list removes nothing and returns false.
        /// </summary>
        private bool RemoveSets(SetCategory setCategory, PasteContext pasteContext, System.Collections.Generic.List<Set> setToRemove)
        {
            var removeSetsFailed = false;
            if (setToRemove != null && setToRemove.Any())
            {
                var removeSetCommand = new RemoveSetCommandNoNotification();
                foreach (Set set in setToRemove)
                {
                    if (!(bool)removeSetCommand.TryExecute(setCategory, new System.Collections.Generic.List<Set> { set }))
                    {
                        removeSetsFailed = true;
                        pasteContext.Statuses.SetCountMinLimitReached(set);
                    }
                    else
                    {
                        pasteContext.Statuses.ClearSetCountMinLimitReached(set);
                    }
                }
            }
            return removeSetsFailed;
        }

        /// <summary>
        /// Turns a collection-field selection into embedded categories. The root's first element
        /// name picks the field on each selected set, and each collection field's own category is
        /// paired with its currently selected sets. Dictionary.Add throws if two selected sets lead
        /// to the same category.
        /// </summary>
        private object PrepareAndExecutePasteEmbeddedSets(System.Collections.Generic.IDictionary<SetCategory, System.Collections.Generic.List<Set>> selectedSetCategories, SelectedType selectionType, int elementCountTotal)
        {
            string rootFirstElementName = CopyPasteUtility.GetRootFirstElementName(_doc);
            var selectedItems = new System.Collections.Generic.Dictionary<SetCategory, System.Collections.Generic.List<Set>>();
            foreach (System.Collections.Generic.KeyValuePair<SetCategory, System.Collections.Generic.List<Set>> item in selectedSetCategories)
            {
                foreach (Set set in item.Value)
                {
                    if (set.Fields[rootFirstElementName] is CollectionField field)
                    {
                        selectedItems.Add(field.SetCategory, field.SetCategory.SelectedSets.ToList());
                    }
                }
            }
            return ExecutePasteSets(selectedItems, selectionType, elementCountTotal);
        }

        /// <summary>
        /// Creates the progress step for one round of ExecutePasteSets. The round must lie within
        /// 1..iterationCount, or an exception is thrown. The first round gets 0.89 and the last
        /// 0.97, both with empty names; middle rounds get 1/iterationCount and a name like
        /// "&lt;#2&gt;", so with 4 rounds, rounds 2 and 3 each get 0.25. With a single round, the
        /// first-round rule wins and gives 0.89.
        /// </summary>
        private IProgressRateInfo GetIterationProgressRateInfo(int iterationCount, int currentIteration)
        {
            if (iterationCount < 1)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.WrongInputOrSetting, FormattableString.Invariant($"iterationCount: <{iterationCount}>"));
            }

            if (currentIteration < 1 || currentIteration > iterationCount)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.WrongInputOrSetting, FormattableString.Invariant($"currentIteration: <{currentIteration}>; iterationCount: <{iterationCount}>"));
            }

            bool firstIteration = 1 == currentIteration;
            bool lastIteration = iterationCount == currentIteration;
            string progressRateInfoName = firstIteration || lastIteration ? string.Empty : FormattableString.Invariant($"<#{currentIteration}>");
            double maxPercentageForIteration;
            if (firstIteration)
            {
                maxPercentageForIteration = PercentageOfFirstIteration;
            }
            else if (lastIteration)
            {
                maxPercentageForIteration = MaxPercentagePerIteration;
            }
            else
            {
                maxPercentageForIteration = 1.0 / iterationCount;
            }

            IProgressRateInfo iterationProgressRateInfo = BaseProgressRateInfo?.SetNextStep(progressRateInfoName, maxPercentageForIteration);

            // Sets the round prefix that appears above later step descriptions.
            ReportProgressStartCurrentIteration(iterationProgressRateInfo);

            return iterationProgressRateInfo;
        }
    }
}
