/*
 * Packs RC_BTMYNAME from a radio alias string, cut to at most 16 characters. In CPS mode the alias
 * comes from GeneralSettings; otherwise it comes from the document's radio set.
 */
using System.Linq;
using BL.Core.Interface;
using Constants = Pritatro.CommonCPS.Server.CommonDBConstants.Constants;

using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter(ConverterName.K_NETWORK, Constants.RC_BTMYNAME, (ProductFamily)8324, "")]
    public class RcBtmynameConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField radioalias = null;

            if (BllContext.DefaultContext.IsCpsMode())
            {
                // Reads RC_RADIOALIAS_CPS from the first GeneralSettings record. Index 0 requires
                // that record set to hold at least one record.
                radioalias = dlField.GetRecSetOfTopLevel("GeneralSettings")[0].GetChildNotNull<IStrField>("RC_RADIOALIAS_CPS");
            }
            else
            {
                IRecSet currentRadioSet = dlField.Document.RadioSet;

                // If the radio set is empty, radioalias stays null and the field is not written.
                if (currentRadioSet.TotalNum > 0)
                    radioalias = currentRadioSet.First().GetFieldNotNull<IStrField>(Constants.RC_RADIOALIAS);
            }

            if (radioalias != null)
            {
                IStrField rcBtmyname = dlField.Cast<IStrField>();
                string radioName = radioalias.Value;

                // Example: a 20-character alias keeps only its first 16 characters. An alias of 16
                // characters or fewer is written unchanged.
                if (radioalias.Value.Length > 16)
                    radioName = radioalias.Value.Substring(0, 16);

                rcBtmyname.CPValue = radioName;
            }
        }
    }
}
