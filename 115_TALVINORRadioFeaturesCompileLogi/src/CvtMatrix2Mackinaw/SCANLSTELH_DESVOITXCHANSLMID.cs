using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CvtMatrix2Mackinaw
{
    /// <summary>
    /// BLValueConverter for SCANLSTELH_DESVOTXCHANSLMID
    /// </summary>
    [BLValueConverter("ScanItems", "SCANLSTELH_DESVOITXCHANSLMID", ProductFamily.MOTOTRBO_CAPACITYPLUS, "")]
    public class SCANLSTELH_DESVOITXCHANSLMID : CPIntegerConverter
    {
        /// <summary>
        /// Pack the SCANLSTELH_DESVOTXCHANSLMID
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField destinationField = ConvertTo<IIntegerField>(dlField);
            // The step (increment) for this element has been set to 1
            // to we can simply read the value (0 - 32) from the
            // SP_DSGTXMEM_Trunking3600 and apply that to this element.

            IRefField SPSlotMapField = dlField.GetSibling("SP_DSGTXMEM_Trunking3600") as IRefField;
            // The prepended "none" choice is stored as 0.
            if (SPSlotMapField.IsValuePrepend)
            {
                this.Pack(destinationField, 0); //No specific channel selected
            }
            else
            {
                // Real records are stored from 1 upward, so RecNum 0 packs as 1. UnPack subtracts
                // the 1 again.
                this.Pack(destinationField, SPSlotMapField.SelRecord.RecNum + 1); //+1 is because of None:0
            }
        }
    }
}
