using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("PhoneCalls", "TIIUCLELL_ONETCHCLFLG", ProductFamily.Aruba)]
    public class TIIUCLELL_ONETCHCLFLG_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// True when any One Touch Access item that refers to this field's grandparent record uses
        /// call type CALLALRT or PRICALL.
        /// </summary>
        protected bool IsUsedInOTC(IField dlField)
        {
            // list all fields that refer to the owning record
            var tempRecSet = ((dlField.Parent.Parent as IRecSet).Parent as IRecord).ListAllReferFields();
            if (tempRecSet != null && tempRecSet.Count > 0)
            {
                foreach (var tempMember in tempRecSet)
                {
                    var tempRec = tempMember.Parent as IRecord;
                    // Only references from the OneTouchAccessItems record set count. References
                    // from other sets are ignored.
                    if ((tempRec.Parent as IRecSet).Name.Equals("OneTouchAccessItems")
                        && (((tempRec as INodePath).GetField("OTC_CALLTYPE") as IListField).Value == OTC_CALLTYPE_Lov.CALLALRT.Key ||
                        ((tempRec as INodePath).GetField("OTC_CALLTYPE") as IListField).Value == OTC_CALLTYPE_Lov.PRICALL.Key))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override void Pack(IField dlField)
        {
            var tempDlField = ConvertTo<IIntegerField>(dlField);

            // The flag is always derived from OTC usage, and the stored Value is ignored on pack.
            if (IsUsedInOTC(dlField))
            {
                tempDlField.CPValue = 1;
            }
            else
            {
                tempDlField.CPValue = 0;
            }
        }

        public override void UnPack(IField dlField)
        {
            var tempDlField = ConvertTo<IIntegerField>(dlField);
            tempDlField.Value = Convert.ToInt32(tempDlField.CPValue, NumberFormatInfo.InvariantInfo);
        }
    }
}
