using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    /// <summary>
    /// Removes the sets a paste queued for removal (embedded sets the clipboard lacks), one at a
    /// time and with no notification, then empties the queue. A set that cannot be removed is
    /// recorded in the paste statuses.
    /// </summary>
    internal class RemoveSets
    {
        public IRemoveSetCommandNoNotification RemoveSetCommand { get; } = new RemoveSetCommandNoNotification();

        public PasteSetContext PasteSetContext { get; set; }

        public void Invoke()
        {
            var removeSetsData = PasteSetContext.SetsToRemove;
            if (removeSetsData == null || !removeSetsData.Any())
            {
                return;
            }

            var statuses = PasteSetContext.PasteContext?.Statuses;
            foreach (var (setCategory, setsToRemove) in removeSetsData)
            {
                foreach (var set in setsToRemove)
                {
                    if (!(bool)RemoveSetCommand.TryExecute(setCategory, new System.Collections.Generic.List<Set> { set }))
                    {
                        statuses?.SetCountMinLimitReached(set);
                    }
                    else
                    {
                        statuses?.ClearSetCountMinLimitReached(set);
                    }
                }
            }

            removeSetsData.Clear();
        }
    }
}
