using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// This covert class is for xml file which need to reverse default spectial value. Like FFFF to 0000.
    /// For it, the prepend value should be FFFF.
    /// Then the default value should be set FFFF.
    /// </summary>
    [BLValueConverter("DigitalEmergencySystems", "DESS_DIGITEMRVRTPERSIT", ProductFamily.All, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_MDCEMGCYPERS", ProductFamily.R2SKMA, "")]
    public class RevertChannelRefConverter : ChannelRefConverter
    {
        /// <summary>
        /// CP default value for prepend value.
        /// </summary>
        private const int Special_Prepend_Value = 0xFFFF;

        /// <summary>
        /// Used to pack record reference value.
        /// </summary>
        /// <param name="dlField">The data logic field.</param>
        public override void Pack(IField dlField)
        {
            var refField = dlField.Cast<IRefField>();
            // When the selected prepend entry's stored value is 0xFFFF, the base channel reference
            // packing is skipped.
            if ( BL.Core.Interface.ElementValueExtensions.FindCPValueByStringValue(refField.PrependKeyValueList, refField.Value) == Special_Prepend_Value)
            {
                // The prepend entry is written as a reference to item name UInt32.MaxValue and
                // marked as validly resolved, so it is not treated as broken.
                refField.CPValue = new ReferenceValue
                {
                    IshItemName = new IshItemName(UInt32.MaxValue),
                    ResolveStatus = ResolvedStatus.Valid_Referenced,
                };

                return;
            }
            
            base.Pack( dlField);
        }
    }
}
