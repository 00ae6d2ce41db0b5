using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// When under CPS Mode, this converter will take the Cxml field's value from the corresponding field present
    /// under the Network and write it into StrField of the corresponding Cxml Field.
    ///	If this converter is specified in EF, the macros in the Ef can no longer be edited.
    /// </summary>
	[BLValueConverter("Radios", "WAVECFGBLK_WAVEUSERID", ProductFamily.DM5)]
    [BLValueConverter("Radios", "WAVECFGBLK_WAVEUSERPASSWORD", ProductFamily.DM5)]
    [BLValueConverter("Radios", "WOCCFGBLK_ACTIVATIONCODE", ProductFamily.DM5)]
    public class WAVECFGBLK_Fields_Converter : CPStringConverter
    {
         public override void Pack(IField dlField)
		 {
           // In CPS mode, each field is copied from its _CPS counterpart on the first Network
           // record. Outside CPS mode, the field packs its own value.
           if (BLLContext.DefaultContext.IsCpsMode())
           {
             string networkFieldName = string.Empty;

             switch (dlField.Name)
             {
               case "WAVECFGBLK_WAVEUSERID":
                 networkFieldName = "WAVECFGBLK_WAVEUSERID_CPS";
                 break;

               case "WAVECFGBLK_WAVEUSERPASSWORD":
                 networkFieldName = "WAVECFGBLK_WAVEUSERPASSWORD_CPS";
                 break;

               case "WOCCFGBLK_ACTIVATIONCODE":
                 networkFieldName = "WOCCFGBLK_ACTIVATIONCODE_CPS";
                 break;

               // Any other field name registered to this converter throws rather than packing a
               // value.
               default:
                 throw new Exception("Unhandled Field : " + dlField.FullName);
             }

            var networkUserID = (dlField.GetRecSetOfTopLevel("Network")[0].GetChild(networkFieldName)) as IStrField;

            var strField = (dlField) as IStrField;

			// A missing counterpart or a field that is not a string field stops packing with an
			// exception.
			if (strField != null && networkUserID != null)
			{
				base.Pack(strField, networkUserID.Value);
			}
			else
				throw new Exception("error packing field : " + dlField.FullName);
           }
           else
           {
               base.Pack(dlField);
           }
         }
    }
}
