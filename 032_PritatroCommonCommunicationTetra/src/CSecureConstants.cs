using System;

namespace Pritatro.Common.Communication.TetraSecurity
{
    /// <summary>
    /// List of constants for <see cref="CSecure"/> assembly
    /// </summary>
    public static class CSecureConstants
    {
        /// <summary>
        /// ZERO
        /// </summary>
        public const Int32 ZERO = 0;

        /// <summary>
        /// gets or sets UTF8_BOM_SIZE, UTF-8 byte BOM(byte order mark) size
        /// UTF-8 uses 3 bytes, UTF-16 uses 2 bytes, UTF-32 uses 4
        /// </summary>
        public const Int32 UTF8_BOM_SIZE = 3;

        /// <summary>
        /// gets or sets UTF16_BOM_SIZE, 2 byte BOM size
        /// </summary>
        public const Int32 UTF16_BOM_SIZE = 2;

        /// <summary>
        /// gets or sets READ_SIZE, read size for each read
        /// </summary>
        public const Int32 READ_SIZE = 1024;

        /// <summary>
        /// gets or sets the value of UTF8_BOM1
        /// </summary>
        public const Byte UTF8_BOM1 = 239;//EF

        /// <summary>
        /// gets or sets the value of UTF8_BOM2
        /// </summary>
        public const Byte UTF8_BOM2 = 187;//BB

        /// <summary>
        /// gets or sets the value of UTF8_BOM3
        /// </summary>
        public const Byte UTF8_BOM3 = 191;//BF

        /// <summary>
        /// gets or sets the value of UTF16_BE_BOM1
        /// </summary>
        public const Byte UTF16_BE_BOM1 = 254;//FE

        /// <summary>
        /// gets or sets the value of UTF16_BE_BOM2
        /// </summary>
        public const Byte UTF16_BE_BOM2 = 255;//FF		

        /// <summary>
        /// gets or sets the value of UTF16_LE_BOM1
        /// </summary>
        public const Byte UTF16_LE_BOM1 = 255;//FF

        /// <summary>
        /// gets or sets the value of UTF16_LE_BOM2
        /// </summary>
        public const Byte UTF16_LE_BOM2 = 254;//FE		

        /// <summary>
        /// gets or sets PIPE
        /// </summary>
        public const String PIPE = "|";

        /// <summary>
        /// gets or sets the source name used in security errors
        /// </summary>
        public const String SECURE = "Secure";

        /// <summary>
        /// gets or sets COMMA_SPACE
        /// </summary>
        public const String COMMA_SPACE = ", ";

        /// <summary>
        /// gets or sets NULL_CHAR
        /// </summary>
        public const Char NULL_CHAR = '\0';
    }//end of CSecureConstants
}
