/*
 * Packs CP_UKPPERS as a ReferenceValue that points at a call record inside the selected contact,
 * or at a prepended choice when nothing is selected. The personality type in sibling CP_PERSTYPE
 * decides which child record set of the contact to inspect and which call-type and route-type
 * fields to read. The first record of a matching set is taken if its derived call type is one of
 * the allowed kinds; otherwise packing fails with an exception. Unpacking is left to the base
 * contacts converter.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using TALVINOR.RadioFeatures.Utility ;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter("ConventionalPersonality", "CP_UKPPERS", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CM200)]
    public class CP_UKPPERS_Converter : PCRContactsRefConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IRefField thisRefField = this.ConvertTo<IRefField>(dlField);

            ReferenceValue refValue = new ReferenceValue();
            if (thisRefField.SelRecord != null)
            {
                IRecord record = thisRefField.SelRecord;
                string PERSTYPE = (thisRefField.GetSibling("CP_PERSTYPE") as IListField).Value;
                string recNodeName = string.Empty;
                string calltypeFieldName = string.Empty;
                string routetypeFieldName = string.Empty;
                // Both digital types read DigitalCalls with the DU_ fields, and both Capacity Plus
                // types read CapacityPlusCalls with the CAPPLUSUCL_ fields. Any other type leaves
                // the names empty and ends in the exception below.
                if (PERSTYPE == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                    || PERSTYPE == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
                {
                    recNodeName = "DigitalCalls";
                    calltypeFieldName = "DU_CALLTYPE";
                    routetypeFieldName = "DU_ROUTETYPE";
                }
                else if (PERSTYPE == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key 
                    || PERSTYPE == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
                {
                    recNodeName = "CapacityPlusCalls";
                    calltypeFieldName = "CAPPLUSUCL_CALLTYPE";
                    routetypeFieldName = "CAPPLUSUCL_ROUTETYPE";
                }

                bool isFound = false;
                if (!string.IsNullOrEmpty(recNodeName))
                {
                    foreach (INode node in record.Children)
                    {
                        // Only the first record of each non-empty set with the wanted name is
                        // examined. If it fails, further sets with that name are still tried.
                        if (node is IRecSet && node.Name == recNodeName && (node as IRecSet).Count() > 0)
                        {
                            IRecord digitalCallsRecord = (node as IRecSet)[0];
                            DigitalOrCapacityPlusCallTypes calltype = DigitalOrCapacityPlusCallTypes.None;
                            calltype = digitalCallsRecord.GetDigitalOrCapacityPlusCallType(calltypeFieldName, routetypeFieldName);
                            // The call type is accepted only when it is not None and has no bit
                            // outside the mask 3591, that is, when a bitwise AND with the mask
                            // leaves it unchanged.
                            if (calltype != DigitalOrCapacityPlusCallTypes.None
                                && ((int)calltype & 3591) == (int)calltype)
                            {
                                refValue.ReferRecord = digitalCallsRecord;
                                isFound = true;
                                break;
                            }
                        }
                    }
                }

                if (!isFound)
                {
                    throw new Exception("unexpected reference: " + dlField.FullName);
                }

            }
            else
            {
                // Without a selection, the field's current value is looked up in the prepend list
                // to give the index.
                refValue.IsPrependValue = true;
                refValue.ReferenceIndex = thisRefField.PrependKeyValueList.FindCPValueByStringValue(thisRefField.Value);
            }

            thisRefField.CPValue = refValue;
        }
    }
}
