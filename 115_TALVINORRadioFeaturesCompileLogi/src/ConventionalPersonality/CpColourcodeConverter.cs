using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Write-only BL Value converter for Capacity Max Colour Code: CP_COLORCODE.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_COLORCODE", ProductFamily.PCR | ProductFamily.PCR5_0, "")]
    public class CpColourcodeConverter : CPIntegerConverter
    {
        /// <summary>
        /// Copy data from Capacity Max DMR channels to this CP_COLORCODE field.
        /// </summary>
        /// <param name="dlField">CP_COLORCODE field.</param>
        public override void Pack(IField dlField)
        {
            var currentSet = dlField.Parent.Cast<IRecord>();
            IRecord sourceRec = null;
            // Only Capacity Max channels take the colour code from the referenced DMR3 channel;
            // all others pack their own value.
            if (currentSet.IsCapmaxChannel())
            {
                // On a Capacity Max channel the CP_DMR3Channels reference must exist, but it may
                // point to no record.
                sourceRec = currentSet.GetFieldNotNull<IRefField>("CP_DMR3Channels").SelRecord;
            }

            if (sourceRec != null)
            {
                var sourceField = sourceRec.GetFieldNotNull<IIntegerField>("DMR3CHAN_COLORCODE");  
                dlField.CPValue = sourceField.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
