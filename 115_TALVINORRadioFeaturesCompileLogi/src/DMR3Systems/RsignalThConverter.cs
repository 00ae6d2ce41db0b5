using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Setting DMR3SYS_RSIGNAL_TH as per following request:
    /// MGNIS-5620 > Work item #2387 - RC3.0 > CPS Tools. 
    /// to show negative value of the DMR3 Rsignal TH item offset at -130 (value between -1 to -120 was converted to positive,
    /// value + 130) on Web UI. So that the Web CP can show the value between -130 to 10, the Apply Options of the DMR3 Rsignal
    /// TH item needs to be kept with -130 to 10.
    /// 0x0044
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_RSIGNAL_TH", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class RsignalThConverter : CPIntegerConverter
    {
        /// <summary>
        /// The UI range -130 to 10 is stored shifted by this amount, so the stored value runs 0 to
        /// 140, e.g. -120 is stored as 10.
        /// </summary>
        private const int WebCpShift = 130;

        public override void Pack(IField dlField)
        {
            var field = dlField as IIntegerField;
            if (null != field)
            {
                // Fields that are not integer fields are left untouched, both here and in UnPack.
                field.CPValue = field.Value + WebCpShift;
            }
        }

        public override void UnPack(IField dlField)
        {
            var field = dlField as IIntegerField;
            if (null != field)
            {
                // This must stay the exact inverse of Pack, e.g. a stored 10 comes back as -120.
                field.Value = Convert.ToInt32(field.CPValue) - WebCpShift;
            }
        }
    }
}
