/*
 * Keeps a phone-call flag in step with one-touch items. Pack ignores the displayed value and
 * stores 1 when any reference field listed by ListAllReferFields, called on the record that owns
 * this field's record set, lies in a OneTouchAccessItems record whose OTC_CALLTYPE is phone.
 * Otherwise it stores 0. UnPack copies the stored number back as an int.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Collections.Generic;

using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("PhoneCalls", "PHNUCLELL_ONETCHCLFLG", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PCR)]
    public class PHNUCLELL_ONETCHCLFLG_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            if (InUsedInOTC(dlField))
            {
                field.CPValue = 1;
            }
            else
            {
                field.CPValue = 0;
            }
        }
        public override void UnPack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            // InvariantInfo makes the conversion independent of the current culture if the stored
            // value is text.
            field.Value = Convert.ToInt32(field.CPValue, NumberFormatInfo.InvariantInfo);
        }

        private bool InUsedInOTC(IField dlField)
        {
            //ALL OTC DEFINED
            IList<IRefField> referFields = ((dlField.Parent.Parent as IRecSet).Parent as IRecord).ListAllReferFields();
            // A null or empty list skips the search, so the flag packs as 0.
            if (referFields != null && referFields.Count > 0)
            {
                foreach (IRefField referField in referFields)
                {
                    //FOR EACH ITEM IN OTC CHANNEL MEMBER LIST
                    IRecord owner = referField.Parent as IRecord;
                    // Both the owning set's name and the call type must match; the search returns
                    // at the first match.
                    if ((owner.Parent as IRecSet).Name.Equals("OneTouchAccessItems")
                        && ((owner.GetField("OTC_CALLTYPE") as IListField).Value == OTC_CALLTYPE_Lov.PHONE.Key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
