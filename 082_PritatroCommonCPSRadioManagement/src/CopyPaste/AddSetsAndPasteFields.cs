using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.RadioManagement.Command.Progressbar;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    /// <summary>
    /// Carries out what a paste queued in its set context: the embedded sets already pasted get
    /// their own queued removals and adds, then each queued clipboard set is added to its category
    /// and its fields are pasted over the new set. A set that cannot be added is recorded; a repaste
    /// is asked for while sets are still missing and the passes make progress.
    /// </summary>
    internal class AddSetsAndPasteFields
    {
        public PasteSetsCommand PasteSetsCommand { get; set; }

        public PasteSetContext PasteSetContext { get; set; }

        public IProgressRateInfo ProgressRateInfo { get; set; }

        public AddSetsAndPasteFields LastInstance { get; set; }

        public bool FirstIteration { get; set; }

        public bool IsEmbeddedSet { get; set; }

        public PrePasteOneSetCommand PrePasteOneSetCommand { get; set; } = new PrePasteOneSetCommand();

        /// <summary>
        /// The queued sets this pass could not add.
        /// </summary>
        public List<(SetCategory, XElement)> SetsNotAdded { get; } = new List<(SetCategory, XElement)>();

        public void Invoke(ref int changedSets, out bool repastNeeded)
        {
            repastNeeded = false;
            var progress = (IProgressReportingGuiCommand)PasteSetsCommand;
            PasteContext pasteContext = PasteSetContext.PasteContext;

            var embeddedSets = new List<PasteSetContext>(PasteSetContext.EmbeddedSetsToPaste);
            PasteSetContext.EmbeddedSetsToPaste.Clear();
            foreach (PasteSetContext embeddedSet in embeddedSets)
            {
                new RemoveSets { PasteSetContext = embeddedSet }.Invoke();
                var addEmbedded = new AddSetsAndPasteFields
                {
                    PasteSetsCommand = PasteSetsCommand,
                    PasteSetContext = embeddedSet,
                    ProgressRateInfo = ProgressRateInfo,
                    FirstIteration = FirstIteration,
                    IsEmbeddedSet = true
                };
                addEmbedded.Invoke(ref changedSets, out bool embeddedRepastNeeded);
                repastNeeded |= embeddedRepastNeeded;
            }

            var setsToAdd = new List<(SetCategory, XElement)>(PasteSetContext.SetsToAdd);
            PasteSetContext.SetsToAdd.Clear();
            int addedSets = 0;
            foreach (var (setCategory, item) in setsToAdd)
            {
                if (setCategory?.Sets == null)
                {
                    continue;
                }

                string itemName = Utlity.GetItemName(item);
                IProgressRateInfo setProgressRateInfo = ProgressRateInfo?.SetNextStep(itemName, Utlity.GetElementCount(item));
                progress.ReportProgressStartCurrentStep(ProgressRateInfo);

                int setsCountBefore = setCategory.Sets.Count;
                bool added = (bool)PrePasteOneSetCommand.TryExecute(setCategory, 1, item.Attribute("name")?.Value, item)
                    && setCategory.Sets.Count > setsCountBefore;
                if (added)
                {
                    addedSets++;
                    if (!FirstIteration)
                    {
                        pasteContext?.Statuses.ClearSetAddingFailed(setCategory, itemName);
                    }

                    // A set added as a copy of the clipboard's own set needs no field paste.
                    if (PrePasteOneSetCommand.NeedOverwrite)
                    {
                        PasteSetContext newSetContext = PasteSetsCommand.GeneratePasteSetContext(setCategory, setCategory.Sets.Last(), item, pasteContext);
                        int overwritten = 0;
                        PasteSetsCommand.OverwriteSet(newSetContext, setProgressRateInfo, ref overwritten);
                    }

                    changedSets += 1;
                }
                else
                {
                    SetsNotAdded.Add((setCategory, item));
                    pasteContext?.Statuses.SetAddingFailed(setCategory, itemName);
                }

                progress.ReportProgressFinishCurrentStep(ProgressRateInfo);
            }

            // Another pass may add what failed here (a set it references may exist by then), but
            // only while passes make progress.
            if (SetsNotAdded.Any() && (LastInstance == null || addedSets > 0 || SetsNotAdded.Count < LastInstance.SetsNotAdded.Count))
            {
                repastNeeded = true;
            }
        }
    }
}
