/*
 * Packs RC_SUBSCRIBERID for VL2 through Integer2BcdStringConverter. In CPS mode the source is
 * RC_SUBSCRIBERID_CPS, and otherwise it is the field itself.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SUBSCRIBERID,
        ProductFamily.VL2, "")]
    public class RcSubscriberIdConverter : Integer2BcdStringConverter
    {
        public override void Pack(IField dlField)
        {
            if (BllContext.DefaultContext.IsCpsMode())
            {
                var subscriberidcps = dlField.GetRecSetOfTopLevel(DataLayer.RecordSetNames.GENERAL_SETTINGS).First()
                    .GetChildNotNull<IField>(DataLayer.FieldNames.RC_SUBSCRIBERID_CPS);

                // The inherited PackField runs on the _CPS field, but its result goes into this
                // field's CPValue, which is cast to IIntegerField; base.Pack is bypassed in this
                // branch.
                dlField.Cast<IIntegerField>().CPValue = base.PackField(subscriberidcps);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
