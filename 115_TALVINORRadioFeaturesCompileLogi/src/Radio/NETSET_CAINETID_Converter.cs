using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
  /// <summary>
  /// This converter will take the ContactAPI Id from the Network and write it into IntField.
  /// If this converter is specified in EF, the macros in the Ef can no longer be edited.
  /// </summary>
  [BLValueConverter("Radios", "NETSET_CAINETID", ProductFamily.AllDigital, EnabledInRM = false)]
    public class NETSET_CAINETID_Converter : CPIntegerConverter
    {
      /// <summary>
      /// The value comes from NETSET_CAINETID_CPS on the first Network record, not from this field.
      /// If either field is of the wrong type, it throws.
      /// </summary>
      public override void Pack(IField dlField)
      {
          string networkFieldName = "NETSET_CAINETID_CPS";

          // Indexing [0] requires at least one Network record.
          var networkName = (dlField.GetRecSetOfTopLevel("Network")[0].GetChild(networkFieldName)) as IIntegerField;

          var intField = dlField as IIntegerField;

          if (intField != null && networkName != null)
          {
              intField.CPValue = networkName.Value;
          }
          else
			  throw new Exception("incorrect type : " + dlField.FullName);
      }
    }
}
