/*
 * Rebuilds the list field CP_ARSPLUS on UnPack from the packed bools of its siblings CP_ARSEN and
 * CP_RGSTONRMG, and writes nothing on Pack, so its setting reaches the radio only through
 * CP_ARSEN.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Read/Write BL Value converter for CP_ARSPLUS.
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_ARSPLUS", (ProductFamily)11958, "")]
    public class CpArsplusConverter : AbstractBLValueConverter
    {
        public CpArsplusConverter() : base()
        {
            // Set false here because UnPack reads only sibling CP values, never this field's own.
            checkCPValueForUnpack = false;
        }
    
        public override void Pack(IField dlField)
        {
        }
    
        public override void UnPack(IField dlField)
        {
            bool arsEnAfterFws = Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("CP_ARSEN").CPValue, NumberFormatInfo.InvariantInfo);
            bool rgstonrmg = Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("CP_RGSTONRMG").CPValue, NumberFormatInfo.InvariantInfo);
            // Bit 0 is CP_ARSEN and bit 1 is CP_RGSTONRMG; e.g. ARSEN false with RGSTONRMG true
            // gives 0 + (1 << 1) = 2, which is looked up in the choice map.
            int cpValue = (arsEnAfterFws ? 1 : 0) + ((rgstonrmg ? 1 : 0) << 1);
            var convField = dlField.Cast<IListField>();
            convField.Value = convField.ValueChoiceMap.FindStringValueByCPValue(cpValue);
        }
    }
}
