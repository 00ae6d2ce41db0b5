/*
 * Packs the RADIOS alias field for the VL2 family. In CPS mode, CPValue is copied from the
 * separate SURC_ALIASNAME_CPS string field. In any other mode, CPStringConverter's own packing is
 * used.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.SURC_ALIASNAME,
        ProductFamily.VL2, "")]
    public class RcCallerAliasConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            if (BllContext.DefaultContext.IsCpsMode())
            {
                // For CPS(Edit Context), we are writing back to the CP
                const string recsetname = DataLayer.RecordSetNames.GENERAL_SETTINGS;
                // Only the first record of the top-level GENERAL_SETTINGS set is read, and First()
                // throws InvalidOperationException when that set is empty.
                var surcaliascps = dlField.GetRecSetOfTopLevel(recsetname).First()
                    .GetChildNotNull<IStrField>(DataLayer.NodeNames.SURC_ALIASNAME_CPS);

                dlField.Cast<IStrField>().CPValue = surcaliascps.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
