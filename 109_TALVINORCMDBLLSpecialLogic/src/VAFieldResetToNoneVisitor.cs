using BL.Core.Interface;

using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    /// <summary>
    /// Description: This is a visitor that resets voice announcement reference fields to NONE
    /// </summary>
    public class VAFieldResetToNoneVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            IRefField refFd = field as IRefField;
            // Only reference fields pointing at the VoiceAnnouncementListItems set are reset;
            // every other field is left unchanged.
            if (refFd != null && refFd.CurReferSetType == "VoiceAnnouncementListItems")
            {
                refFd.Value = VA_ListItem_Lov.NONE.Key;
            }
        }
    }
}
