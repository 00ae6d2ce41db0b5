using System;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CvtMatrix2Mackinaw
{
    /// <summary>
    ///  TX designated channel default value for Trunking360
    /// </summary>
    [BLValueConverter("ScanItems", "SP_DSGTXMEM_Trunking3600", ProductFamily.MOTOTRBO_CAPACITYPLUS, "")]
    public class TXDesignatedChannel_Trunking3600 : UnpackOnlyConverter
    {
        /// <summary>
        /// Unpack the value of SP_DSGTXMEM_Trunking3600
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IRefField destinationField = ConvertTo<IRefField>(dlField);
            IIntegerField slMIdField = dlField.GetSibling("SCANLSTELH_DESVOITXCHANSLMID") as IIntegerField;

            // The step (increment) on slMIdField value is set to 1
            // Therefore we can simple read the slMIdField CP value (0 - 32)
            // and use it apply to the ID value.
            int recordID = System.Convert.ToInt32(slMIdField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo);
            // A stored 0 means the prepended choice, not a scan list record.
            if (recordID == 0)
            {
                destinationField.Value = SP_DSGTXMEM_Trunking3600_CustomRangeLov.SELECTED.Key;
            }
            else
            {
                // A stored value of n selects the record at index n-1, so the stored value must
                // not exceed the record count.
                IRecSet scanListItemsRs = dlField.GetSibling("ScanListItems") as IRecSet;
                // -1 because of None:0 requirement
                destinationField.Value = scanListItemsRs[recordID - 1].UUID;
            }
        }
    }
}
