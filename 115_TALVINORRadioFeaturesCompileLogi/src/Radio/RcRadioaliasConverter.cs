/*
 * Packs RC_RADIOALIAS for the IRIS family, taking CPValue from RC_RADIOALIAS_CPS in CPS mode and
 * from CPStringConverter otherwise. RcRadioaliasExtendedForEmptynameCaseConverter inherits this
 * Pack unchanged.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_RADIOALIAS,
        ProductFamily.IRIS, "")]
    public class RcRadioaliasConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            // The mode is read from the shared default BllContext on every call, so the same field
            // packs differently depending on the global context at that moment.
            if (BllContext.DefaultContext.IsCpsMode())
            {
                const string recsetname = DataLayer.RecordSetNames.GENERAL_SETTINGS;
                // The source is the first GENERAL_SETTINGS record, and First() throws if there is
                // none.
                var radioaliascps = dlField.GetRecSetOfTopLevel(recsetname).First()
                    .GetChildNotNull<IStrField>(DataLayer.NodeNames.RC_RADIOALIAS_CPS);

                dlField.Cast<IStrField>().CPValue = radioaliascps.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }

    }
}
