/*
 * Ties sequence 3 of a telegram list item to sequence 2. While sequence 2 is NONE,
 * Sequence3_Editable locks the field and Sequence3_ValueSetter resets it, so a value chosen
 * earlier is not kept once sequence 2 is cleared. Both read the same sibling and apply the same
 * test.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.TelegramsListItems
{
    [ConstraintSettingClass("TelegramsListItems", ConstraintLevel.Internal)]
    public static class TelegramsListItemsInternal
    {
        #region S5ENCTELEGRAM_ENCSEQ3ITEM

        [HostNode("Editable", "S5ENCTELEGRAM_ENCSEQ3ITEM")]
        public static bool Sequence3_Editable(INode self)
        {
            string seq2 = self.GetSiblingNotNull<IRefField>(S5ENCTELEGRAM_ENCSEQ2ITEM.Name).Value;
            if (seq2 == S5ENCTELEGRAM_ENCSEQ2ITEM_Lov.NONE.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("PassiveValueSetter", "S5ENCTELEGRAM_ENCSEQ3ITEM")]
        public static void Sequence3_ValueSetter(INode self)
        {
            string seq2 = self.GetSiblingNotNull<IRefField>(S5ENCTELEGRAM_ENCSEQ2ITEM.Name).Value;
            if (seq2 == S5ENCTELEGRAM_ENCSEQ2ITEM_Lov.NONE.Key)
            {
                self.Cast<IRefField>().Reset();
            }
        }

        #endregion

    }
}
