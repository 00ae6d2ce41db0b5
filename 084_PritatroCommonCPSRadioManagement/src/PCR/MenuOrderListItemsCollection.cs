/*
 * Reorders the sets of a menu order list to follow the order of items in configuration pasted from
 * the clipboard. Each existing set is matched to the first clipboard element whose
 * MOLDLL_MENUTYPEENUM field value equals the set's own value, and is keyed by that element's
 * position among its siblings. Reorder then walks the matches in ascending position and moves each
 * set to the next target index. The document is flagged as modified only when at least one record
 * actually moved.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using BL.Core.Interface;
    using BL.Utility;

    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

    public class MenuOrderListItemsCollection : CollectionField
    {
        public MenuOrderListItemsCollection(IRecSet node)
            : base(node)
        {
        }

        protected override PasteResult PasteFromOverride(XElement configurationFromClipboard, PasteSetContext pasteSetContext)
        {
            var unOrderedMenuSets = MatchSetsWithConfiguration(configurationFromClipboard);
            // Reorder returns Success only if some record was moved; if every matched set is
            // already in place, the result stays None and the modify flag is left alone.
            this.Reorder(unOrderedMenuSets, out PasteResult pasteResult);
            if (pasteResult == PasteResult.Success)
            {
                this.SetCategory.BLDocument.SetModifyFlag();
            }

            return pasteResult;
        }

        private SortedDictionary<int, Set> MatchSetsWithConfiguration(XElement configurationFromClipboard)
        {
            var unOrderedMenuSets = new SortedDictionary<int, Set>();
            foreach (var set in this.SetCategory.Sets)
            {
                var xElement = GetMatchXElement(set, configurationFromClipboard);

                if (xElement == null)
                {
                    continue;
                }

                // The key is the zero-based index of the matched element among its siblings, so
                // the third clipboard item gives 2. SortedDictionary.Add throws if two sets match
                // the same element. Sets with no matching element are skipped and are never moved
                // by Reorder.
                var position = xElement.ElementsBeforeSelf().Count();
                unOrderedMenuSets.Add(position, set);
            }

            return unOrderedMenuSets;
        }

        private static XElement GetMatchXElement(Set set, XElement configurationFromClipboard)
        {
            bool MatchSetTypeAndMenuOrderListItemType(XElement configurationElement)
            {
                var itemFieldValueFromSet = GetMenuOrderListItemFieldValueFromSet(set);
                var itemFieldValueFromConfiguration = GetMenuOrderListItemFieldValueFromConfiguration(configurationElement);
                if (itemFieldValueFromSet.EqualsOrdinal(itemFieldValueFromConfiguration))
                {
                    return true;
                }

                return false;
            }

            // Elements are searched in document order, so the earliest clipboard item with a given
            // menu type value is the one that matches.
            return configurationFromClipboard.Elements().FirstOrDefault(MatchSetTypeAndMenuOrderListItemType);
        }

        private static string GetMenuOrderListItemFieldValueFromConfiguration(XElement xEl)
        {
            // Returns null when no child has a name attribute of MOLDLL_MENUTYPEENUM.
            return xEl.Elements().FirstOrDefault(field => global::System.String.Equals(field.Attribute("name")?.Value, "MOLDLL_MENUTYPEENUM", global::System.StringComparison.Ordinal))?.Value;
        }

        private static string GetMenuOrderListItemFieldValueFromSet(Set set)
        {
            // ValueForCompare is used so the set's value is in the same form as the clipboard text
            // it is compared against.
            return set.Fields.FirstOrDefault(field => global::System.String.Equals(field.Name, "MOLDLL_MENUTYPEENUM", global::System.StringComparison.Ordinal))?.ValueForCompare;
        }

        private void Reorder(SortedDictionary<int, Set> matchedSetsToReorder, out PasteResult pasteResult)
        {
            pasteResult = PasteResult.None;
            // The count is taken once, before any move; the guard below keeps target indices below
            // it.
            var totalSetCount = this.SetCategory.Sets.Count;
            //// newPosition is the new index that the set will be placed at
            var newPosition = 0;
            foreach (var kvp in matchedSetsToReorder)
            {
                //// firstly get the source index of the set to move
                var originalIndex = this.SetCategory.Sets.IndexOf(kvp.Value);
                // Example: if the first match in clipboard order sits at index 2, then newPosition
                // is 0 and delta is -2, so MoveRecord(2, -2) is called. Refresh runs after each
                // move so that the next IndexOf reads the updated order.
                var deltaIndex = newPosition - originalIndex;
                if (deltaIndex != 0 && newPosition < totalSetCount)
                {
                    this.RecSet.MoveRecord(originalIndex, deltaIndex);
                    this.SetCategory.Refresh(false);
                    pasteResult = PasteResult.Success;
                }

                // newPosition advances for every matched set, including ones that did not need to
                // move, so the k-th match in clipboard order always targets index k.
                newPosition++;
            }
        }
    }
}
