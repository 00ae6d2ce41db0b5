/*
 * Translates a quick-contact key's reference field between its display choice and the stored
 * reference. UnPack shows any of three reserved item types as the user-defined choice and type 0
 * as none, and otherwise defers to PCRContactsRefConverter. Pack reads the sibling PGK_KYMDTY
 * mode. If a contact is selected and the mode is not none, it refers to the first record of the
 * contact's call list for that mode. If the display is user-defined, it stores a reserved type
 * with the low 16 bits of the sibling PGK_UCL_VIRTUAL value. Any other choice is stored as a
 * prepend-list index.
 */
#region Using Directives

using System;
using System.Linq;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Globalization;

#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("NumberKeyQuickContactAccessItems", "PGK_UCLITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DOS)]
    public class PGK_UCLITEM_Converter : PCRContactsRefConverter
    {
        #region Vars
        /// <summary>
        /// Reserved item types, one for each call mode Pack accepts: DGTLCONV6PT25, DGTLCONVCAPPLUS
        /// and PHONECALLMODE.
        /// </summary>
        private const int DIGITAL_UCL = 4992;
        private const int CPC_UCL = 4991;
        private const int PHONE_UCL = 4990;
        #endregion Vars

        public override void UnPack(IField dlField)
        {
            IRefField refField = dlField as IRefField;
            ReferenceValue cpValue = refField.CPValue as ReferenceValue;
            // Any of the three reserved types maps back to the user-defined choice, whatever id is
            // packed with it.
            if ((cpValue.IshItemName.Type == DIGITAL_UCL)
                || (cpValue.IshItemName.Type == CPC_UCL)
                || (cpValue.IshItemName.Type == PHONE_UCL))
            {
                refField.Value = PGK_UCLITEM_Lov.USERDEFINED.Key;
            }
            else if (cpValue.IshItemName.Type == 0)
            {
                refField.Value = PGK_UCLITEM_Lov.NONE.Key;
            }
            else
            {
                // References to real contact records are resolved by the base converter.
                base.UnPack(dlField);
            }
        }

        public override void Pack(IField dlField)
        {
            IRefField rcField = this.ConvertTo<IRefField>(dlField);
            IListField modeField = rcField.GetSibling("PGK_KYMDTY") as IListField;
            ReferenceValue toCPValue = new ReferenceValue();
            // Both conditions must hold; a selected contact with mode none falls through to the
            // checks below.
            if (rcField.SelRecord != null && modeField.Value != PGK_KYMDTY_Lov.NONE.Key)
            {
                string subName = string.Empty;
                // The mode picks the contact's child record set, for example PHONECALLMODE reads
                // "PhoneCalls".
                if (modeField.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
                {
                    subName = "DigitalCalls";
                }
                else if (modeField.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
                {
                    subName = "CapacityPlusCalls";
                }
                else if (modeField.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
                {
                    subName = "PhoneCalls";
                }

                // A mode outside the three call modes throws instead of storing an empty
                // reference.
                if (string.IsNullOrEmpty(subName))
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "Unrecognized mode '{0}' detected for field '{1}'.", modeField.Value, dlField.FullName));
                }

                IRecord target = rcField.SelRecord;
                IRecSet calls = target.GetChild(subName) as IRecSet;
                // Only the first call record of the set is referenced; a missing or empty set
                // throws.
                if (calls != null && calls.Count() > 0)
                {
                    toCPValue.ReferRecord = calls[0];
                }
                else
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "Cannot find target call which is specified mode '{0}' in contact '{1}' for field '{2}'.", modeField.Value,target.FullName,dlField.FullName));
                }
            }
            else if (rcField.Value == TALVINOR.RadioFeatures.Consts.PGK_UCLITEM_Lov.USERDEFINED.Key)
            {
                // -1 marks that no mode matched, which the check below reports by throwing.
                int uclType = -1;
                if (modeField.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
                {
                    uclType = DIGITAL_UCL;
                }
                else if (modeField.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
                {
                    uclType = CPC_UCL;
                }
                else if (modeField.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
                {
                    uclType = PHONE_UCL;
                }

                if (uclType == -1)
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "{0} is a invalid mode value.", modeField.Value));
                }

                // PGK_UCL_VIRTUAL_Converter.UnPack builds that value as type << 16 | id, so
                // masking with 0xFFFF takes the id back out; for example, 0x12A80005 gives id 5.
                var inst = dlField.GetSibling("PGK_UCL_VIRTUAL") as IIntegerField;
                toCPValue.ResolveStatus = ResolvedStatus.Unknown;
                toCPValue.IshItemName = new IshItemName(uclType, inst.Value & 0x0000FFFF);
            }
            else
            {
                // The display string is looked up in the field's prepend key list and stored by
                // its index.
                toCPValue.IsPrependValue = true;
                toCPValue.ReferenceIndex = rcField.PrependKeyValueList.FindCPValueByStringValue(rcField.Value);
            }
            rcField.CPValue = toCPValue;
        }
    }
}
