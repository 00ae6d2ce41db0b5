/*
 * Packs VAC_VASTS from its sibling VAC_ANNOUNCEMENTTYPE instead of from its own value: the NONE
 * key gives false and any other key gives true.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VoiceAnnouncement
{
    [BLValueConverter("VoiceAnnouncement", "VAC_VASTS", ProductFamily.MOTOTRBO_3 | ProductFamily.VIRTUAL, "")]
    public class VacVastsConverter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField fieldThis = dlField.Cast<IBoolField>();
            IListField fieldAt = dlField.GetSiblingNotNull<IListField>("VAC_ANNOUNCEMENTTYPE");

            // When no sibling is returned, Pack exits and leaves CPValue as it was.
            if (fieldAt == null)
            {
                return;
            }

            string cpvalue = fieldAt.Value;
            if (cpvalue.Equals(VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key))
            {
                fieldThis.CPValue = false;
            }
            else
            {
                // Unlike VacAnnouncementtypeConverter, unknown keys do not throw here; they pack
                // as true.
                fieldThis.CPValue = true;
            }
        }
    }
}
