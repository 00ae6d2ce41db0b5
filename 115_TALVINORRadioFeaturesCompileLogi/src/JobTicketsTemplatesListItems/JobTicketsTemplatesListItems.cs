/*
 * Splits a text and its length across pairs of codeplug fields and joins them back. The text is
 * packed as its first 127 characters in one field and the rest in a second field, and unpacking
 * concatenates the two packed halves. The length is packed as a low byte and a high byte in two
 * fields, and unpacking recombines them. Each second-half converter only packs, and it works from
 * the first field's value rather than its own.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTicketsTemplatesListItems
{
    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ORIGINALTEXT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PPC8572, "09.00.00")]
    public class OriginalText_Converter : AbstractBLValueConverter
    {

        /// <summary>
        /// Splits the fields when there are more than 127 charatcers
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IStrField sField = ConvertTo<IStrField>(dlField);
            // Keeps at most the first 127 characters. For a 200-character text the packed value is
            // characters 0–126, and the other 73 go to the second field. Shorter text is stored
            // unchanged.
            sField.CPValue = sField.Value.Length > 127 ? sField.Value.Substring(0, 127) : sField.Value;
        }


        /// <summary>
        /// Concatenates the two string fields
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            IStrField sField = ConvertTo<IStrField>(dlField);
            IStrField field1 = ConvertTo<IStrField>(dlField.GetSibling("JTTDLL_ORIGINALTEXT") as IField);
            IStrField field2 = ConvertTo<IStrField>(dlField.GetSibling("JTTDLL_ORIGINALTEXTPART2") as IField);
            // Rebuilds the text from both packed halves in order. When the second half is empty,
            // the result is just the first part.
            sField.Value = field1.CPValue.ToString() + field2.CPValue.ToString();
        }
    }

    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ORIGINALTEXTPART2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PPC8572, "09.00.00")]
    public class OriginalText_2_PackOnlyConverter : PackOnlyConverter
    {

        /// <summary>
        /// Takes the part of the text beyond 127 characters
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IStrField sField = ConvertTo<IStrField>(dlField);
            IStrField field1 = ConvertTo<IStrField>(dlField.GetSibling("JTTDLL_ORIGINALTEXT") as IField);            
            // Takes everything from index 127 onward, which is the exact complement of the first
            // field's cut, so the two halves together equal the whole text. A text of 127
            // characters or fewer leaves this field empty.
            sField.CPValue = field1.Value.Length > 127 ? field1.Value.Substring(127) : string.Empty;
        }

    }


    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ITEMLENGTHFORTEXT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PPC8572, "09.00.00")]
    public class TextLength_Converter : AbstractBLValueConverter
    {

        /// <summary>
        /// Keeps the low byte of the length
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IIntegerField intField = ConvertTo<IIntegerField>(dlField);
            // Keeps the low byte only: a length of 300 packs as 300 & 0xFF = 44.
            intField.CPValue = (intField.Value) & 0xFF;
        }


        /// <summary>
        /// concatenates the integers
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            IIntegerField intField = ConvertTo<IIntegerField>(dlField);
            IIntegerField field1 = ConvertTo<IIntegerField>(dlField.GetSibling("JTTDLL_ITEMLENGTHFORTEXT") as IField);
            IIntegerField field2 = ConvertTo<IIntegerField>(dlField.GetSibling("JTTDLL_ITEMLENGTHFORTEXTHIGH") as IField);
            // The high byte is shifted back up: with 1 in the high field and 44 in the low field,
            // 1 << 8 plus 44 gives 300.
            intField.Value = ((int)(ulong)field2.CPValue << 8) + (int)(ulong)field1.CPValue;
        }
    }


    [BLValueConverter("JobTicketsTemplatesListItems", "JTTDLL_ITEMLENGTHFORTEXTHIGH", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PPC8572, "09.00.00")]
    public class TextLengthHigh_PackOnlyConverter : PackOnlyConverter
    {

        public override void Pack(IField dlField)
        {
            IIntegerField intField = ConvertTo<IIntegerField>(dlField);
            IIntegerField field1 = ConvertTo<IIntegerField>(dlField.GetSibling("JTTDLL_ITEMLENGTHFORTEXT") as IField);
            // Takes bits 8–15 of the length, so 300 >> 8 gives 1. Bits above 15 are masked off, so
            // lengths beyond 65535 do not survive a pack and unpack.
            intField.CPValue = ((field1.Value >> 8)) & 0xFF;
        }

    }




}
