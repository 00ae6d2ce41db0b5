/*
 * Packs the VAC_VASTS flag from its sibling VAC_ANNOUNCEMENTTYPE, and unpacking is left to the
 * inherited boolean converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("VoiceAnnouncement", "VAC_VASTS", ProductFamily.Tahiti)]
    public class VAC_VASTS_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            var cpFieldVASTS = dlField as IBoolField;

            var cpFieldAnnouncementType = ((IField)dlField).GetSibling("VAC_ANNOUNCEMENTTYPE") as IListField;

            // Without that sibling nothing is written, so the CPValue keeps its earlier content.
            if (cpFieldAnnouncementType != null)
            {
                // Only NONE gives false. Every other announcement type gives true, whereas
                // VAC_ANNOUNCEMENTTYPE_Converter throws for keys other than NONE and VA.
                if (cpFieldAnnouncementType.Value.Equals(VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key))
                {
                    cpFieldVASTS.CPValue = false;
                }
                else
                {
                    cpFieldVASTS.CPValue = true;
                }
            }
        }
    }
}
