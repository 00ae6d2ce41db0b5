/*
 * Ties the third encode sequence item of a telegram list item to the second: it is locked and
 * cleared while the second is NONE.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.TelegramsListItems
{
    /// <summary>
    /// Constraint of Telegrams List Items.
    /// </summary>
    [ConstraintSettingClass("TelegramsListItems", ConstraintLevel.Internal)]
    public static class TelegramsListItems_Internal
    {
        [HostNode("Editable", "S5ENCTELEGRAM_ENCSEQ3ITEM")]
        public static bool Sequence3_Editable(INode self)
        {
            // Reads the sibling second-sequence reference; NONE there locks sequence 3.
            if ((self.GetSibling("S5ENCTELEGRAM_ENCSEQ2ITEM") as IRefField).Value == S5ENCTELEGRAM_ENCSEQ2ITEM_Lov.NONE.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("PassiveValueSetter", "S5ENCTELEGRAM_ENCSEQ3ITEM")]
        public static void Sequence3_ValueSetter(INode self)
        {
            // Uses the same test as Sequence3_Editable, so a value chosen earlier is reset as soon
            // as sequence 2 returns to NONE.
            if ((self.GetSibling("S5ENCTELEGRAM_ENCSEQ2ITEM") as IRefField).Value == S5ENCTELEGRAM_ENCSEQ2ITEM_Lov.NONE.Key)
            {
                (self as IRefField).Reset();
            }
        }
    }
}
