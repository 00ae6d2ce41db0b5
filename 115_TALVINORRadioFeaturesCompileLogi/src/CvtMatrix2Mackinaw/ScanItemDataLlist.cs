/*
 * Converts between the reference fields SP_PR1MEM and SP_PR2MEM and their packed integer codes
 * SCANLSTELH_FPCSLMID and SCANLSTELH_SPCSLMID for the MACKINAW family. Packing reads the sibling
 * reference field. Its prepended choices map to the fixed codes 0 for NONE and 254 for SELECTED,
 * and a reference to a real record packs as that record's RecNum plus one. Unpacking reverses this
 * from the sibling integer's CPValue: it looks up the sibling ScanListItems record set at code
 * minus one and stores that record's UUID. The integer converters only pack and the reference
 * converters only unpack, so each pair forms one round trip.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CvtMatrix2Mackinaw
{
    [BLValueConverter("ScanItems", "SCANLSTELH_FPCSLMID", ProductFamily.MACKINAW, "")]
    public class SCANLSTELH_FPCSLMID : CPIntegerConverter
    {
        /// <summary>
        /// The packed code comes from the sibling SP_PR1MEM reference, not from this field's own
        /// value.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField fpcslmid = ConvertTo<IIntegerField>(dlField);

            IRefField sp_pr1mem = dlField.GetSibling("SP_PR1MEM") as IRefField;

            // A prepended value is one of the fixed choices rather than a record from the scan
            // list, so it maps to a reserved code instead of a record number.
            if (sp_pr1mem.IsValuePrepend)
            {
                if (sp_pr1mem.Value == Consts.SP_PR1MEM_Lov.NONE.Key)
                {
                    Pack(fpcslmid, 0);
                }
                else if (sp_pr1mem.Value == Consts.SP_PR1MEM_Lov.SELECTED.Key)
                {
                    Pack(fpcslmid, 254);
                }
            }
            else
            {
                // The +1 keeps record codes off 0, which is reserved for NONE. For example, RecNum
                // 0 packs as 1 and RecNum 4 packs as 5.
                Pack(fpcslmid, sp_pr1mem.SelRecord.RecNum + 1);
            }
        }
    }

    [BLValueConverter("ScanItems", "SP_PR1MEM", ProductFamily.MACKINAW, "")]
    public class SP_PR1MEM : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField sp_pr1mem = ConvertTo<IRefField>(dlField);
            IIntegerField fpcslmid = dlField.GetSibling("SCANLSTELH_FPCSLMID") as IIntegerField;

            // Compares against the same reserved codes Pack writes. Invariant culture makes the
            // parse independent of the machine's locale.
            if (Convert.ToInt32(fpcslmid.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) == 0)
            {
                sp_pr1mem.Value = Consts.SP_PR1MEM_Lov.NONE.Key;
            }
            else if (Convert.ToInt32(fpcslmid.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) == 254)
            {
                sp_pr1mem.Value = Consts.SP_PR1MEM_Lov.SELECTED.Key;
            }
            else
            {
                IRecSet sclst = dlField.GetSibling("ScanListItems") as IRecSet;
                // Reverses Pack's +1, so code 5 reads ScanListItems[4]. The field stores that
                // record's UUID, not the index.
                sp_pr1mem.Value = sclst[Convert.ToInt32(fpcslmid.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) - 1].UUID;
            }
        }
    }

    [BLValueConverter("ScanItems", "SCANLSTELH_SPCSLMID", ProductFamily.MACKINAW, "")]
    public class SCANLSTELH_SPCSLMID : CPIntegerConverter
    {
        /// <summary>
        /// Mirrors the first-priority pair, with SP_PR2MEM as the source.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField spcslmid = ConvertTo<IIntegerField>(dlField);

            IRefField sp_pr2mem = dlField.GetSibling("SP_PR2MEM") as IRefField;

            if (sp_pr2mem.IsValuePrepend)
            {
                // The second-priority pair compares against the SP_PR1MEM_Lov keys too, so both
                // reference fields share the same NONE and SELECTED keys.
                if (sp_pr2mem.Value == Consts.SP_PR1MEM_Lov.NONE.Key)
                {
                    Pack(spcslmid, 0);
                }
                else if (sp_pr2mem.Value == Consts.SP_PR1MEM_Lov.SELECTED.Key)
                {
                    Pack(spcslmid, 254);
                }
            }
            else
            {
                // Uses the same RecNum + 1 offset, so the codes 0 and 254 stay free for the fixed
                // choices.
                Pack(spcslmid, sp_pr2mem.SelRecord.RecNum + 1);
            }
        }
    }

    [BLValueConverter("ScanItems", "SP_PR2MEM", ProductFamily.MACKINAW, "")]
    public class SP_PR2MEM : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField sp_pr2mem = ConvertTo<IRefField>(dlField);
            IIntegerField spcslmid = dlField.GetSibling("SCANLSTELH_SPCSLMID") as IIntegerField;

            if (Convert.ToInt32(spcslmid.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) == 0)
            {
                sp_pr2mem.Value = Consts.SP_PR1MEM_Lov.NONE.Key;
            }
            else if (Convert.ToInt32(spcslmid.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) == 254)
            {
                sp_pr2mem.Value = Consts.SP_PR1MEM_Lov.SELECTED.Key;
            }
            else
            {
                IRecSet sclst = dlField.GetSibling("ScanListItems") as IRecSet;
                // Uses the same code - 1 lookup into ScanListItems as the first-priority unpack.
                sp_pr2mem.Value = sclst[Convert.ToInt32(spcslmid.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) - 1].UUID;
            }
        }
    }
}
