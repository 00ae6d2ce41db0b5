using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Value converter for QCIISYS_CODEA.
    /// </summary>
    [BLValueConverter("QuikCallIISystems", "QCIISYS_CODEA", ProductFamily.MOTOTRBO)]
    public class QCIISYS_CODEA_Converter : ToneCode_Converter
    {
        /// <summary>
        /// The tone code is derived from the frequency in the sibling field and falls back to the
        /// blank choice when no code matches.
        /// </summary>
        public QCIISYS_CODEA_Converter() : base("QCIISYS_TONEARF", QCIISYS_CODEA_Lov.ID_BLANK_VALUE.Key) { }
    }

    /// <summary>
    /// Value converter for QCIISYS_CODEB.
    /// </summary>
    [BLValueConverter("QuikCallIISystems", "QCIISYS_CODEB", ProductFamily.MOTOTRBO)]
    public class QCIISYS_CODEB_Converter : ToneCode_Converter
    {
        public QCIISYS_CODEB_Converter() : base("QCIISYS_TONEBRF", QCIISYS_CODEB_Lov.ID_BLANK_VALUE.Key) { }
    }

    /// <summary>
    /// Value converter for QCIISYS_CODEC.
    /// </summary>
    [BLValueConverter("QuikCallIISystems", "QCIISYS_CODEC", ProductFamily.MOTOTRBO)]
    public class QCIISYS_CODEC_Converter : ToneCode_Converter
    {
        public QCIISYS_CODEC_Converter() : base("QCIISYS_TONECRF", QCIISYS_CODEC_Lov.ID_BLANK_VALUE.Key) { }
    }

    /// <summary>
    /// Value converter for QCIISYS_CODED.
    /// </summary>
    [BLValueConverter("QuikCallIISystems", "QCIISYS_CODED", ProductFamily.MOTOTRBO)]
    public class QCIISYS_CODED_Converter : ToneCode_Converter
    {
        public QCIISYS_CODED_Converter() : base("QCIISYS_TONEDRF", QCIISYS_CODED_Lov.ID_BLANK_VALUE.Key) { }
    }

    /// <summary>
    /// Value converter for QU_CODEA.
    /// </summary>
    [BLValueConverter("QuikCallIICalls", "QU_CODEA", ProductFamily.MOTOTRBO)]
    public class QU_CODEA_Converter : ToneCode_Converter
    {
        public QU_CODEA_Converter() : base("QU_TONEATXFRE", QU_CODEA_Lov.ID_BLANK_VALUE.Key) { }
    }

    /// <summary>
    /// Value converter for QU_CODEB.
    /// </summary>
    [BLValueConverter("QuikCallIICalls", "QU_CODEB", ProductFamily.MOTOTRBO)]
    public class QU_CODEB_Converter : ToneCode_Converter
    {
        public QU_CODEB_Converter() : base("QU_TONEBTXFRE", QU_CODEB_Lov.ID_BLANK_VALUE.Key) { }
    }

    #region Base classes
    /// <summary>
    /// Base class that unpacks a tone code list field from the frequency held in a sibling decimal
    /// field. Each subclass supplies the frequency field ID and the blank choice key.
    /// </summary>
    public abstract class ToneCode_Converter : UnpackOnlyConverter
    {
        protected string FreqFieldId;
        protected string BlankValue;

        public ToneCode_Converter(string freqFieldId, string blankValue)
        {
            FreqFieldId = freqFieldId;
            BlankValue = blankValue;
        }

        public override void UnPack(IField dlField)
        {
            IListField field = ConvertTo<IListField>(dlField);
            IDecimalField freqField = (dlField.GetSibling(FreqFieldId)) as IDecimalField;
            // This assumes the sibling's BL value can be cast to decimal. The code from the
            // conversion is passed on to the list lookup.
            int code = ConverterUtil.CodeFreqConvert((decimal)GetBLValueOfOtherField(freqField));
            string gui = ConverterUtil.GetGUIValueFromListField(field, code);
            // A frequency with no matching list entry gives an empty GUI value, which is shown as
            // the blank choice.
            if (string.IsNullOrEmpty(gui))
            {
                field.Value = BlankValue;
            }
            else
            {
                field.Value = gui;
            }
        }
    }


    /// <summary>
    /// Derive all converters that need unpack a string to a reference to a reference guid.
    /// e.g. 2.1 model's _ALL is derived string and not actual record. 6.1 has REG Model's all is a guid,
    /// can be unpack from that guid.
    /// </summary>
    public abstract class Refer2String_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Packs the key string of the referenced record, or an empty string when the field holds a
        /// prepend value.
        /// </summary>
        protected void Pack(IRefField dlField, string keyFieldName)
        {
            if (!dlField.IsValuePrepend)//Why do not why !dlField.IsValuePrepend? There are two situation when pack.
                                        //1. valueis not prepend, then use the reference.
                                        //2. value is prepend, but the reference is not null. If there are some memory problems, this may happen.
                                        //   Vertex model only. e.g. 5.1 version's FTPLiveRecordingProfiles has further wrong reference.
            {
                // This requires a selected record that holds keyFieldName as a string field,
                // because neither value is checked for null.
                IStrField keyField = dlField.SelRecord.GetField(keyFieldName) as IStrField;
                dlField.CPValue = keyField.Value;
            }
            else //value is prepend, packed string 
            {
                dlField.CPValue = string.Empty;
            }
        }
    }

    /// <summary>
	/// Packs the alias of the symmetric or enhanced privacy key referenced by the MNIS system.
	/// </summary>
	[BLValueConverter("MNISSystem", "MNISSYS_ENHANCED_PRIVACY_KEY", ProductFamily.SMART_RADIO_BASIC)]
    public class MNISSYS_ENHANCED_PRIVACY_KEY_Converter : Refer2String_Converter
    {
        #region Fields
        const string None = "None";
        const string Basic = "Basic";
        #endregion

        #region IBLValueConverter Members

        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            if (!field.IsValuePrepend)
            {
                string fieldName = string.Empty;
                // The alias field name depends on which key recset the selected record belongs to.
                switch (field.SelRecord.RecSet.Name)
                {
                    case "MNISSymmetricKeys":
                        fieldName = "MNISSYM_PKEYALIAS";
                        break;
                    case "MNISEnhancedPrivacyKeys":
                        fieldName = "MNISENHPRI_PKEYALIAS";
                        break;
                    default:
                        // Any other recset is rejected, so a new key type needs its own case here.
                        throw new Exception(string.Format(CultureInfo.InvariantCulture, "Unsupported key types: {0}", field.SelRecord.RecSet.Name));
                }

                Pack(field, fieldName);
            }
            else
            {
                // A prepend value is valid only when the privacy type is NONE, and then the
                // literal "None" is packed.
                IListField priCtrlTypeField = field.GetSibling("MNISSYS_PRIVACY_TYPE") as IListField;
                if (priCtrlTypeField.Value == MNISSYS_PRIVACY_TYPE_Lov.NONE.Key)
                {
                    field.CPValue = None;
                }
                else
                {
                    // Any other privacy type with no key selected stops the pack.
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "Unexpected choice {0}", priCtrlTypeField.Value));
                }
            }
        }

        #endregion
    }

    #endregion
}
