using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    //[Bin Path Mapping]
    //RC_25KHzBandwidthCapable
    //Bit0: Wide/Narrow BW capability: 0:Wide only 1: Wide/Narrow.
    //For PTC7625, DFL is 1.
    //For CX7000, DFL is 0.
    //If TETRA topsideis connected and it supports 6.25Khz,then the DFL is for PTC7625.
    //If TETRA topside is connected and it does not support 6.25Khz, then the DFL is for CX7000.
    [BLValueConverter("GeneralSettings", "RC_25KHZBDCAP", ProductFamily.NON_APX_NA, "")]
    public class RC_25KHZBDCAP_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Packs the bandwidth capability bit from the radio model and the 25 kHz option; nothing
        /// here reads the field's own display value.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField dest = dlField as IIntegerField;
            IRecord vr = dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isNA25KhzModel = DeviceRelatedUtil.IsNA25KhzModel(vr);
            IBoolField vro25K = ((INodePath)dlField).GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField("OPTIONS_NA_TRBOCPS_25KHZ") as IBoolField;
            // Only NA 25 kHz models follow the option flag; every other model is always packed as
            // 1.
            if (isNA25KhzModel)
            {
                if (vro25K.Value == true)
                {
                    dest.CPValue = 1;
                }
                else
                {
                    dest.CPValue = 0;
                }
            }
            else
            {
                // Any model that is not an NA 25 kHz model gets 1 whatever the option says.
                dest.CPValue = 1;
            }
        }
    }
}
