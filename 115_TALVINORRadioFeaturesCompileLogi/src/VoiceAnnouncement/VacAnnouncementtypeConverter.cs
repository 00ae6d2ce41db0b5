/*
 * Maps the VAC_ANNOUNCEMENTTYPE list to and from the bool CPValue of its sibling VAC_VASTS rather
 * than its own CPValue: Pack sets VAC_VASTS, and UnPack derives the list key from it.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VoiceAnnouncement
{
    [BLValueConverter("VoiceAnnouncement", "VAC_ANNOUNCEMENTTYPE", ProductFamily.MOTOTRBO_3,
        "06.00.00-07.07.00")] // limited Version, copy from VAC_VASTS
    public class VacAnnouncementtypeConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField fieldThis = dlField.Cast<IListField>();
            IBoolField fieldVasts = dlField.GetSiblingNotNull<IBoolField>("VAC_VASTS");

            string text = fieldThis.Value;

            // Only the NONE and VA keys are accepted; any other key throws
            // ArgumentOutOfRangeException before VAC_VASTS is changed.
            if (text.Equals(VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key))
            {
                fieldVasts.CPValue = false;
            }
            else if (text.Equals(VAC_ANNOUNCEMENTTYPE_Lov.VA.Key))
            {
                fieldVasts.CPValue = true;
            }
            else
            {
                throw new ArgumentOutOfRangeException("dlField", "AnnouncementType");
            }
        }

        public override void UnPack(IField dlField)
        {
            IListField fieldThis = dlField.Cast<IListField>();
            IBoolField field = dlField.GetSiblingNotNull<IBoolField>("VAC_VASTS");

            // The unboxing cast requires VAC_VASTS to hold a bool; false gives NONE and true gives
            // VA.
            var cpvalue = (bool)field.CPValue;
            fieldThis.Value = (cpvalue == false) ? VAC_ANNOUNCEMENTTYPE_Lov.NONE.Key : VAC_ANNOUNCEMENTTYPE_Lov.VA.Key;
        }
    }
}
