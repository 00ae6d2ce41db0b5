/*
 * Keeps the VAC_ANNOUNCEMENTTYPE list and its sibling boolean VAC_VASTS in step for the version
 * range in the attribute. Pack writes the sibling's radio value rather than this field's own
 * value. Unpack rebuilds the list value from that sibling's radio value.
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
    [BLValueConverter("VoiceAnnouncement", "VAC_ANNOUNCEMENTTYPE", ProductFamily.Tahiti, "06.00.00-07.07.00")]
    public class VAC_ANNOUNCEMENTTYPE_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            var cpFieldAnnouncementType = dlField as IListField;
            // The announcement type has no radio value of its own here, and its choice is stored
            // only through VAC_VASTS.
            var cpFieldVASTS = ((IField)dlField).GetSibling("VAC_VASTS") as IBoolField;


            // NONE maps to false and VA maps to true.
            if (cpFieldAnnouncementType.Value.Equals(VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key))
            {
                cpFieldVASTS.CPValue = false;
            }
            else if (cpFieldAnnouncementType.Value.Equals(VAC_ANNOUNCEMENTTYPE_Lov.VA.Key))
            {
                cpFieldVASTS.CPValue = true;
            }
            else
            {
                // Any other list key stops the pack with an exception rather than writing a guess.
                throw new IndexOutOfRangeException("AnnouncementType");
            }
        }

        public override void UnPack(IField dlField)
        {
            var cpFieldAnnouncementType = dlField as IListField;
            // The cast assumes the sibling's CPValue holds a bool. True restores VA and false
            // restores NONE.
            bool announcementType = (bool)((((IField)dlField).GetSibling("VAC_VASTS") as IBoolField).CPValue);
            cpFieldAnnouncementType.Value = announcementType ? VAC_ANNOUNCEMENTTYPE_Lov.VA.Key : VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key;
        }
    }
}
