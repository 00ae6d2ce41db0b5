/*
 * Maps the BR_VOTINGMODE list onto three flag fields and back. Pack runs on each flag field
 * separately: BR_DVE and BR_DVSR each become true for one voting-mode choice, and BR_ANLGRXOLEN
 * also depends on device checks on the first VirtualRadioModel record. UnPack on BR_VOTINGMODE
 * reads the three flags' CPValues as a 3-bit number and picks the list choice mapped to it. The
 * flags must therefore hold their CPValues before it runs.
 */
using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //DY-27291 : TK|BCM|Feature Definition|Fix TK Trunking3600TSFN blnet voting configuration。
    [BLValueConverter("GeneralSettings", "BR_VOTINGMODE", ProductFamily.LTR_TAIWAN, "")]
    public class BR_VOTINGMODE_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IBoolField boolFieldFromDve = dlField.GetSibling("BR_DVE") as IBoolField;
            IBoolField boolFieldFromDvsr = dlField.GetSibling("BR_DVSR") as IBoolField;
            IBoolField boolFieldFromAnlgrxole = dlField.GetSibling("BR_ANLGRXOLEN") as IBoolField;
            // BR_DVE is bit 2, BR_DVSR is bit 1 and BR_ANLGRXOLEN is bit 0. For example, false,
            // true, true gives 0 + 2 + 1 = 3, and that number must match a CP value in the list's
            // ValueChoiceMap.
            int value = (Convert.ToInt32(boolFieldFromDve.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) << 2) +
                (Convert.ToInt32(boolFieldFromDvsr.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) << 1) +
                Convert.ToInt32(boolFieldFromAnlgrxole.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);
            (dlField as IListField).Value = (dlField as IListField).ValueChoiceMap.FindStringValueByCPValue(value);
        }
    }

    //DY-27291 : TK|BCM|Feature Definition|Fix TK Trunking3600TSFN blnet voting configuration。
    [BLValueConverter("GeneralSettings", "BR_DVE", ProductFamily.LTR_TAIWAN, "")]
    public class BR_DVE_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var sibling_VotingMode = dlField.GetSibling("BR_VOTINGMODE") as IListField;
            // Reads the list's Value, so the voting-mode choice must be set before this field is
            // packed. Any choice other than DIGITAL_VOTER clears the flag.
            if (sibling_VotingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key)
            {
                (dlField as IBoolField).CPValue = true;
            }
            else
            {
                (dlField as IBoolField).CPValue = false;
            }
        }
    }

    //DY-27291 : TK|BCM|Feature Definition|Fix TK Trunking3600TSFN blnet voting configuration。
    [BLValueConverter("GeneralSettings", "BR_DVSR", ProductFamily.LTR_TAIWAN, "")]
    public class BR_DVSR_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var sibling_VotingMode = dlField.GetSibling("BR_VOTINGMODE") as IListField;
            // Follows the same pattern as BR_DVE, but is set only for DIGITAL_SATELLITE_RECEIVER.
            if (sibling_VotingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                (dlField as IBoolField).CPValue = true;
            }
            else
            {
                (dlField as IBoolField).CPValue = false;
            }
        }
    }

    //DY-27291 : TK|BCM|Feature Definition|Fix TK Trunking3600TSFN blnet voting configuration。
    [BLValueConverter("GeneralSettings", "BR_ANLGRXOLEN", ProductFamily.LTR_TAIWAN, "")]
    public class BR_ANLGRXOLEN_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // Indexes the first record directly, so the VirtualRadioModel record set must not be
            // empty.
            IRecord vrmRec = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];    // Get VirtualRadioModel record
            bool isBandit = DeviceRelatedUtil.IsBandit(vrmRec);
            bool isAndros = DeviceRelatedUtil.IsAndros(vrmRec);

            var sibling_VotingMode = dlField.GetSibling("BR_VOTINGMODE") as IListField;
            // True for DIGITAL_SATELLITE_RECEIVER when IsBandit holds, or for
            // DIGITAL_SATELLITE_RECEIVER or ANALOG_SATELLITE_RECEIVER when IsAndros holds;
            // everything else packs false. With DIGITAL_SATELLITE_RECEIVER on a matching device,
            // both BR_DVSR and this flag are set, which reads back as 3.
            if ((isBandit && sibling_VotingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key) // Bandit use the Digital Satellite Receiver 
                || (isAndros && (sibling_VotingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key    // Andros use the Digital Satellite Receiver or Analog
                || sibling_VotingMode.Value == BR_VOTINGMODE_Lov.ANALOG_SATELLITE_RECEIVER.Key)))
            {
                (dlField as IBoolField).CPValue = true;
            }
            else
            {
                (dlField as IBoolField).CPValue = false;
            }
        }
    }
}
