/*
 * Splits the OTAR mode list into two packed booleans and rebuilds it on unpack. On pack,
 * CP_AHOYDISABLE is true only for AHOY_DISABLED, and CP_PERCHANNELOTARENABLE is true for
 * AHOY_DISABLED or STANDARD. Both booleans have empty UnPack methods, because CP_OTARMODE's
 * unpack-only converter derives the mode from their raw CP values. In the same way, CP_OTARCKR
 * packs the number of the selected key record, and CP_OTARCKR_GUI unpacks that number back to a
 * record reference, with 0 meaning no key in both directions.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_AHOYDISABLE", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels)]
    public class CP_AHOYDISABLE_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField valField = dlField as IBoolField;
            // The result depends only on the sibling CP_OTARMODE key, not on this field's own
            // value.
            IListField opField = dlField.GetSibling("CP_OTARMODE") as IListField;
            if (opField.Value == CP_OTARMODE_Lov.AHOY_DISABLED.Key)
            {
                base.Pack(valField, true);
                return;
            } 
            base.Pack(valField, false);
        }

        /// <summary>
        /// Left empty because this field's state is recovered through CP_OTARMODE; sealed stops
        /// subclasses from adding an unpack of their own.
        /// </summary>
        public sealed override void UnPack(IField dlField)
        {
            
        }
    }

    [BLValueConverter("ConventionalPersonality", "CP_PERCHANNELOTARENABLE", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels)]
    public class CP_PERCHANNELOTARENABLE_Converter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField valField = dlField as IBoolField;
            IListField opField = dlField.GetSibling("CP_OTARMODE") as IListField;
            if (opField.Value == CP_OTARMODE_Lov.AHOY_DISABLED.Key || opField.Value == CP_OTARMODE_Lov.STANDARD.Key)
            {
                base.Pack(valField, true);
                return;
            }
            base.Pack(valField, false);
        }

        public sealed override void UnPack(IField dlField)
        {
                
        }
    }
    
    [BLValueConverter("ConventionalPersonality", "CP_OTARMODE", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels)]
    public class CP_OTARMODE_Converter : UnpackOnlyConverter
    {
        public sealed override void UnPack(IField dlField)
        {
            IBoolField perChannelOtarField = dlField.GetSibling("CP_PERCHANNELOTARENABLE") as IBoolField;
            IBoolField AhoyDisableField = dlField.GetSibling("CP_AHOYDISABLE") as IBoolField;
            // Reads raw CPValues because these boolean fields do not unpack themselves.
            // Per-channel false gives DISABLED whatever the other flag holds; per-channel true
            // with Ahoy false gives STANDARD; both true give AHOY_DISABLED, which mirrors the two
            // Pack methods.
            if (!Convert.ToBoolean(perChannelOtarField.CPValue, NumberFormatInfo.InvariantInfo))
            {
                (dlField as IListField).Value = CP_OTARMODE_Lov.DISABLED.Key;
                return;
            }
            if (!Convert.ToBoolean(AhoyDisableField.CPValue, NumberFormatInfo.InvariantInfo))
            {
                (dlField as IListField).Value = CP_OTARMODE_Lov.STANDARD.Key;
                return;
            }
            (dlField as IListField).Value = CP_OTARMODE_Lov.AHOY_DISABLED.Key;
        }
    }
    [BLValueConverter("ConventionalPersonality", "CP_OTARCKR", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels, "09.02.00")]
    public class CP_OTARCKR_Converter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField selectedRefField = dlField.GetSibling("CP_OTARCKR_GUI") as IRefField;
            // A prepended GUI value packs as 0, and CP_OTARCKR_GUI_Converter unpacks 0 to NONE.
            if (selectedRefField.IsValuePrepend)
            {
                (dlField as IIntegerField).CPValue = 0;
                return;
            }
            IIntegerField selectedRecordTekField = selectedRefField.SelRecord.GetField("OPC_OTARTEKCKR") as IIntegerField;
            (dlField as IIntegerField).CPValue = selectedRecordTekField.Value;
        }
        public sealed override void UnPack(IField dlField)
        { 
            
        }
    }

    [BLValueConverter("ConventionalPersonality", "CP_OTARCKR_GUI", global::Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CP_AnalogModels, "09.02.00")]
    public class CP_OTARCKR_GUI_Converter : UnpackOnlyConverter
    {
        public sealed override void UnPack(IField dlField)
        {
            IIntegerField cpOtarCkrField = dlField.GetSibling("CP_OTARCKR") as IIntegerField;
            int tek = Convert.ToInt32(cpOtarCkrField.CPValue, NumberFormatInfo.InvariantInfo);
            // 0 is the value packed for the prepended choice, so it maps back to NONE without
            // searching the keys.
            if (tek == 0)
            {
                (dlField as IRefField).Value = CP_OTARCKR_GUI_Lov.NONE.Key;
                return;
            }
            // Keys are taken from the OTARKeys child of the first top-level Security record; the
            // null check skips the search when that child is null or not an IRecSet.
            IRecSet OTARKeys = dlField.GetRecSetOfTopLevel("Security")[0].GetChild("OTARKeys") as IRecSet;
            if (OTARKeys != null)
            {
                foreach (IRecord record in OTARKeys)
                {
                    IIntegerField opcOtateField = record.GetField("OPC_OTARTEKCKR") as IIntegerField;
                    // Matches on each key record's raw CPValue. The loop does not stop at a match,
                    // so with duplicate numbers the last matching record wins, and with no match
                    // the field keeps its current value.
                    if (Convert.ToInt32(opcOtateField.CPValue, NumberFormatInfo.InvariantInfo) == tek)
                    {
                        (dlField as IRefField).Value = record.UUID;
                    }
                }
            }
        }
    }
}
