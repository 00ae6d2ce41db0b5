/*
 * Validates each PCR language list record for PAR products. It asks FieldValueRelatedUtil whether
 * the record's language ID has language pack support on the configured radio model, and reports
 * ERR_205800002 on the record when it does not.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PCRLanguageList
{
    [ConstraintSettingClass("PCRLanguageList", ConstraintLevel.MultiProductConstraint)]
    public static class PCRLanguageList_External
    {
        [HostNode("Valid", "Record")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PAR)]
        public static bool PCRLanguageList_PAR_Valid(INode node)
        {
            var thisRecord = node as IRecord;

            string language = (thisRecord.GetField(Rec.PCRLanguageList_Rec_StrField.LanguageID) as IStrField).Value;
            // The radio model is the first record of the top-level VirtualRadioModel set, which is
            // declared through ReferSet.
            var virtualRadioModel = node.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isPackSupport = FieldValueRelatedUtil.IsLanguagePackSupport(language, ProductFamily.PAR, virtualRadioModel);
            // An unsupported language fails the whole record, not just the language field.
            if(!isPackSupport)
            {
                 thisRecord.SendInvalidError(CPSErrorCodes.ERR_205800002);
                 return false;
            }
            return true;
        }
    }

}
