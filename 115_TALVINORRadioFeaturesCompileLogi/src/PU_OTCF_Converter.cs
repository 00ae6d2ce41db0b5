/*
 * Keeps a boolean phone flag in step with one-touch items. Pack ignores the displayed value and
 * stores true when any reference field listed by ListAllReferFields, called on the record that
 * owns this field's record set, lies in a OneTouchAccessItems record whose OTC_CALLMODETYPE is
 * PHONECALLMODE. Otherwise it stores false. UnPack copies the stored bool back.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Consts;

#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("PhoneCalls", "PU_OTCF", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DOS)]
    public class PU_OTCF_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField field = ConvertTo<IBoolField>(dlField);
            if (InUsedInOTC(dlField))
            {
                field.CPValue = true;
            }
            else
            {
                field.CPValue = false;
            }
        }

        public override void UnPack(IField dlField)
        {
            IBoolField field = ConvertTo<IBoolField>(dlField);
            // The stored value must be a boxed bool for this cast to succeed.
            field.Value = (bool)field.CPValue;
        }

        private bool InUsedInOTC(IField dlField)
        {
            //ALL OTC DEFINED
            IList<IRefField> referFields = ((dlField.Parent.Parent as IRecSet).Parent as IRecord).ListAllReferFields();
            // A null or empty list skips the search, so the flag packs as false.
            if (referFields != null && referFields.Count > 0)
            {
                foreach (IRefField referField in referFields)
                {
                    //FOR EACH ITEM IN OTC CHANNEL MEMBER LIST
                    IRecord owner = referField.Parent as IRecord;
                    // Both the owning set's name and the call mode must match; the search returns
                    // at the first match.
                    if ((owner.Parent as IRecSet).Name.Equals("OneTouchAccessItems")
                        && ((owner.GetField("OTC_CALLMODETYPE") as IListField).Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
