/*
 * Provides one process-wide table mapping each StringEncoding option to a .NET Encoding that
 * converts such strings. The private constructor fills the table once, when the static Instance is
 * created.
 */
using System.Collections.Generic;
using System.Text;

using BL.Compile.Core.Encodings;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;

namespace BL.Compile.Engine.Encodings
{
    internal class EncodingFactory
    {
        /// <summary>
        /// 获取支持的编码方式
        /// </summary>
        public Dictionary<StringEncoding, Encoding> SupportedEncodings { get; private set; }
        
        private EncodingFactory() 
        { 
            InitEncodings();
        }
        private void InitEncodings()
        {
            // Six kinds are mapped. Both binary-coded character kinds use BinaryCodedCharEncoding,
            // with the constructor flag true only for the inverted kind. LittleEndianI18NUnicode
            // maps to UTF-16 little-endian and the big-endian kind to UTF-16 big-endian. Indexing
            // the dictionary with an unmapped value throws KeyNotFoundException.
            SupportedEncodings = new Dictionary<StringEncoding, Encoding>
                {
                    {StringEncoding.Ascii, Encoding.ASCII},
                    {StringEncoding.BigEndianI18NUnicode, Encoding.BigEndianUnicode},
                    {StringEncoding.BinaryCodedCharacter, new BinaryCodedCharEncoding(false)},
                    {StringEncoding.InvertedBinaryCodedCharacter, new BinaryCodedCharEncoding(true)},
                    {StringEncoding.LittleEndianI18NUnicode, Encoding.Unicode},
                    {StringEncoding.Utf8, Encoding.UTF8} 
                };
        }

        /// <summary>
        /// 获取当前实例
        /// </summary>
        public static EncodingFactory Instance { get; } = new EncodingFactory();
    }
}
