/*
 * Converts the number-key quick contact access reference, whose target depends on the sibling
 * PGK_KYMDTY mode. With a contact selected and a mode set, Pack points at the first record of the
 * contact's matching call set, and throws if the mode is unknown or the set is empty. Otherwise, a
 * user-defined value is packed as a bare item name built from the mode's type code and the sibling
 * PGK_UCL_VIRTUAL field, and any other value is packed as a prepend index. UnPack maps those type
 * codes back to the user-defined choice before deferring to base contact resolution.
 */
using System;
using System.Linq;
using System.Globalization;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ControlButtons
{
    [BLValueConverter("NumberKeyQuickContactAccessItems", "PGK_UCLITEM", CommonDBConstants.ProductFamily.ACROPOLIS)]
    public class PgkUclitemConverter : PcrContactsRefConverter
    {
        /// <summary>
        /// These are the item type codes that mark a user-defined entry for the digital, Capacity
        /// Plus and phone modes respectively. PackNone writes them and UnPack recognises them.
        /// </summary>
        private const int DIGITAL_UCL = 4992;
        private const int CPC_UCL = 4991;
        private const int PHONE_UCL = 4990;
        public override void UnPack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();
            ReferenceValue refValue = refFld.CPValue as ReferenceValue;
            // These entries carry no contact record, so base resolution is skipped and the field
            // just shows the user-defined choice.
            if (refValue.IshItemName.Type == DIGITAL_UCL || refValue.IshItemName.Type == CPC_UCL || refValue.IshItemName.Type == PHONE_UCL)
            {
                refFld.Value = PGK_UCLITEM_Lov.USERDEFINED.Key;
                return;
            }
            else if (refValue.IshItemName.Type == 0)
            {
                refFld.Value = PGK_UCLITEM_Lov.NONE.Key;
                return;
            }

            // Remaining types refer to real contact calls and go through base resolution, which
            // throws if the contact cannot be found.
            base.UnPack(dlField);
        }
        public override void Pack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();
            IListField mode = refFld.GetSiblingNotNull<IListField>("PGK_KYMDTY");

            ReferenceValue refValue = new ReferenceValue();
            // A selected contact is ignored while the mode is NONE.
            if (refFld.SelRecord != null && mode.Value != PGK_KYMDTY_Lov.NONE.Key)
            {
                PackNotNone(dlField, refFld, mode, refValue);
            }
            else
            {
                PackNone(dlField, refFld, mode, refValue);
            }
            refFld.CPValue = refValue;
        }

        private static void PackNotNone(IField dlField, IRefField refFld, IListField mode, ReferenceValue refValue)
        {
            string callsName = string.Empty;
            if (mode.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
            {
                callsName = "DigitalCalls";
            }
            else if (mode.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
            {
                callsName = "CapacityPlusCalls";
            }
            else if (mode.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
            {
                callsName = "PhoneCalls";
            }

            // Reached for any mode value other than the three mapped above.
            if (string.IsNullOrEmpty(callsName))
            {
                throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "Unrecognized mode '{0}' detected for field '{1}'.", mode.Value, dlField.FullName));
            }

            IRecord contact = refFld.SelRecord;
            IRecSet calls = contact.GetChild(callsName) as IRecSet;
            // A contact without this child set, or with an empty one, is an error here. The
            // contact converters, by contrast, leave the reference unassigned in that case.
            if (calls != null && calls.Any())
            {
                refValue.ReferRecord = calls[0];
            }
            else
            {
                throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "Cannot find target call which is specified mode '{0}' in contact '{1}' for field '{2}'.", mode.Value, contact.FullName, dlField.FullName));
            }
        }

        private static void PackNone(IField dlField, IRefField refFld, IListField mode, ReferenceValue refValue)
        {
            // This branch covers both the case where no contact is selected and the case where the
            // mode is NONE.
            if (refFld.Value == PGK_UCLITEM_Lov.USERDEFINED.Key)
            {
                int type = -1;
                if (mode.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
                {
                    type = DIGITAL_UCL;
                }
                else if (mode.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
                {
                    type = CPC_UCL;
                }
                else if (mode.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
                {
                    type = PHONE_UCL;
                }

                // Mode NONE with a user-defined value lands here and throws, because no type code
                // exists for it.
                if (type == -1)
                {
                    throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "{0} is a invalid mode value.", mode.Value));
                }

                IIntegerField virtualField = dlField.GetSiblingNotNull<IIntegerField>("PGK_UCL_VIRTUAL");

                // The entry is marked resolved up front because the item name alone identifies it
                // and no record is attached.
                refValue.ResolveStatus = ResolvedStatus.RESOLVED_OK;
                // Only the low 16 bits of the virtual field are kept as the id, and
                // PgkUclVirtualConverter rebuilds the field as type << 16 | id on unpack. For
                // example, virtual value 0x00010005 in digital mode gives type 4992 and id 5.
                refValue.IshItemName = new IshItemName(type, virtualField.Value & 0xFFFF);
            }
            else
            {
                refValue.IsPrependValue = true;
                refValue.ReferenceIndex = refFld.PrependKeyValueList.FindCPValueByStringValue(refFld.Value);
            }
        }
    }
}
