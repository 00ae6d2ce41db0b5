/*
 * Converts the eight RC_SEL5RADIOID0 to RC_SEL5RADIOID7 fields for XPR_D7100_SERIES between an
 * integer CPValue and a hexadecimal string Value. The integer 255 stands for "empty" in both
 * directions. Pack picks its source by mode: in CPS mode it reads the matching _CPS field from
 * GENERAL_SETTINGS, otherwise the field itself, and both paths go through PackField.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID0,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID1,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID2,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID3,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID4,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID5,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID6,
        ProductFamily.XPR_D7100_SERIES, "")]
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_SEL5RADIOID7,
        ProductFamily.XPR_D7100_SERIES, "")]
    public class RcSel5RadioidConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// UnPack writes the string that UnpackField computes into Value.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            dlField.Cast<IStrField>().Value = UnpackField(dlField);
        }
        /// <summary>
        /// UnpackField is public so the hex rendering can be obtained without writing to the field.
        /// </summary>
        public string UnpackField(IField dlField)
        {
            var el5Radioid = dlField.Cast<IStrField>();
            var valString = default(string);
            
            // CPValue is parsed with invariant culture, and a value that cannot be converted to
            // int makes Convert throw.
            var val = Convert.ToInt32(el5Radioid.CPValue, NumberFormatInfo.InvariantInfo);
            // 255 is the empty marker, so it unpacks to string.Empty rather than "FF".
            if(val == 255)
            {
               valString = string.Empty;
            }
            else
            {  
               // The "X" format gives uppercase hex with no padding: 10 becomes "A", and 171
               // becomes "AB".
               valString = Convert.ToInt32(el5Radioid.CPValue, NumberFormatInfo.InvariantInfo).ToString("X", NumberFormatInfo.InvariantInfo);
            }
          
            return valString;
        }

        /// <summary>
        /// The cast happens before the branch, so CPValue is always written on this field even when
        /// the data comes from a _CPS field.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var cpsField = dlField.Cast<IStrField>();
            if (BllContext.DefaultContext.IsCpsMode())
            {
                string recordSetName = string.Empty;
                // dlField.Name is matched against literal names, and each ID field maps to its own
                // _CPS counterpart. For example, RC_SEL5RADIOID3 reads RC_SEL5RADIOID3_CPS.
                switch (dlField.Name)
                {
                    case "RC_SEL5RADIOID0":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID0_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID1":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID1_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID2":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID2_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID3":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID3_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID4":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID4_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID5":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID5_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID6":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID6_CPS;
                        break;
                    }
                    case "RC_SEL5RADIOID7":
                    {
                        recordSetName = DataLayer.FieldNames.RC_SEL5RADIOID7_CPS;
                        break;
                    }
                    // Any other field name fails loudly with ArgumentException instead of packing
                    // from an unknown source.
                    default:
                        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Un-handled Field : {0}", dlField?.FullName));
                }
                
                // The _CPS field is taken from the first top-level GENERAL_SETTINGS record, and
                // First() throws if that set is empty.
                var SelectRadioIdCps = dlField.GetRecSetOfTopLevel(DataLayer.RecordSetNames.GENERAL_SETTINGS).First()
                    .GetChildNotNull<IField>(recordSetName);

                cpsField.CPValue = PackField(SelectRadioIdCps);
            }
            else
            {
                cpsField.CPValue = PackField(dlField);
            }

        }

        /// <summary>
        /// PackField is the reverse of UnpackField. An empty or null Value gives 255, and anything
        /// else is read as base-16.
        /// </summary>
        public int PackField(IField dlField)
        {
            var el5Radioid = dlField.Cast<IStrField>();
            var value = 0;   
            if(string.IsNullOrEmpty(el5Radioid.Value))
            {
               value = 255;
            }
            else
            {
              
              // Convert.ToByte with base 16 turns "AB" into 171. It throws FormatException on
              // non-hex text and OverflowException above FF, so results stay between 0 and 255.
              value = Convert.ToByte(el5Radioid.Value, 16); 
            }
            return value;           
        }

    }
}
