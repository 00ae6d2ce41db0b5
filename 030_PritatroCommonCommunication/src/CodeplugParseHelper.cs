/*
 * Reads and rewrites fields inside the codeplug ISH items of a PbaObject. Each item is found by
 * its IshType, and its fields sit at fixed byte offsets. Every item ends in a two-byte big-endian
 * CRC16, which UpdateIshItemCRC recomputes after any change. The password update methods all
 * follow one pattern for each slot: hex-encode its bytes, skip decryption if the slot is all zero,
 * decrypt with the old key, check that the result is printable ASCII of a bounded length,
 * re-encrypt with the new key and write it back. All changes are made in place on the Data arrays
 * held by the collection, so the PbaObject itself carries the result.
 */
namespace Pritatro.Common.Communication
{
    using authAES;
    using GeneralError;
    using System;
    using System.Text;
    using Pritatro.Common.Communication.Pba;
    using Pritatro.Common.Communication.CommonUtil;
    using System.Collections.Generic;
    /// <summary>
    /// Holds no instance state: every member is static, and each public method walks the codeplug
    /// ISH item collection afresh. The read and write methods stop at the first item of the
    /// matching type, while the two update methods process every matching item.
    /// </summary>
    internal class CodeplugParseHelper
    {
        /// <summary>
        /// Byte width of each of the two clear-password fields in item type 1028, which start at
        /// offsets 103 and 155. The field is zeroed to this width before writing and read back at
        /// this width.
        /// </summary>
        private static readonly int CLEAR_PASSWORD_LEN = 34;

        /// <summary>
        /// Returns false when the collection is empty or no item of type 903 exists; otherwise
        /// returns bit 0 of the first such item's byte 1.
        /// </summary>
        public static bool ReadEncryptPasswordFlag(PbaObject pba)
        {
            IshItemCollection ishItemCollection = pba.GetCodeplugInIshItemCollection();
            bool encryptPasswordFlag = false;
            if (ishItemCollection.Count > 0)
            {
                foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
                {
                    if (kvp.Key.IshType == 903)
                    {
                        int len = kvp.Value.Data.Length;
                        CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                        int pos = 1;
                        // For example, a byte of 0x03 yields true and 0x02 yields false; the other
                        // bits are ignored.
                        if ((kvp.Value.Data[pos] & 0x01) != 0)
                        {
                            encryptPasswordFlag = true;
                        }
                        else
                        {
                            encryptPasswordFlag = false;
                        }
                        break;
                    }
                }
            }
            return encryptPasswordFlag;
        }

        /// <summary>
        /// Returns the 48 bytes starting at offset 1 of the first type 1150 item, as text from
        /// AESCryptography.HEXString. It returns an empty string when there is no such item.
        /// WriteEncryptPassword is the matching writer.
        /// </summary>
        public static string ReadEncryptPassword(PbaObject pba)
        {
            IshItemCollection ishItemCollection = pba.GetCodeplugInIshItemCollection();
            string encryptPassword = String.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1150)
                {
                    int len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                    int adr = 1;
                    int num = 48;
                    byte[] buffer = new byte[num];
                    Array.Copy(kvp.Value.Data, adr, buffer, 0, num);
                    encryptPassword = AESCryptography.HEXString(buffer);
                    break;
                }
            }
            return encryptPassword;
        }

        /// <summary>
        /// Returns the raw bytes of both 34-byte fields (offsets 103 and 155) as one hex string,
        /// head first. The private overload below instead decodes the same fields as big-endian
        /// UTF-16 text.
        /// </summary>
        public static string ReadClearPassword(PbaObject pba)
        {
            IshItemCollection ishItemCollection = pba.GetCodeplugInIshItemCollection();
            string clearPassword = String.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1028)
                {
                    int len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                    int adr = 103;
                    int num = 34;
                    byte[] bufferHead = new byte[num];
                    Array.Copy(kvp.Value.Data, adr, bufferHead, 0, num);
                    clearPassword = AESCryptography.HEXString(bufferHead);
                    adr = 155;
                    byte[] bufferTail = new byte[num];
                    Array.Copy(kvp.Value.Data, adr, bufferTail, 0, num);
                    clearPassword += AESCryptography.HEXString(bufferTail);
                    break;
                }
            }
            return clearPassword;
        }

        /// <summary>
        /// Moves every 64-byte password slot in items of type 1160, 3676, 3664 and 3665 from
        /// decryptKey to encryptKey. The first slot starts at adr, and later slots follow every
        /// stride bytes. Stride and entry count come from big-endian 16-bit header fields when the
        /// item carries them.
        /// </summary>
        public static void UpdateWiFiEncryptPassword(PbaObject pba, byte[] decryptKey, byte[] encryptKey)
        {
            string encryptPassword = String.Empty;
            int adr = 0;
            var ishItemCollection = pba.GetCodeplugInIshItemCollection();
            int entries = 0;
            int item_len = 0;
            byte[] pwd = null;

            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                // Default stride, used for type 3676, whose header supplies no stride.
                int wapLen = 99;

                if (kvp.Key.IshType == 1160 || kvp.Key.IshType == 3676)
                {
                    item_len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 0, item_len - 2);

                    if (kvp.Key.IshType == 1160)
                    {
                        //Wap1180 -> cm6136 password
                        adr = 19;
                        // Big-endian read: for example, Data[1]=0x00 and Data[2]=0x63 give a
                        // stride of 99, so slot i starts at 19 + i*99.
                        wapLen = (kvp.Value.Data[1] << 8) + kvp.Value.Data[2];
                        entries = (kvp.Value.Data[11] << 8) + kvp.Value.Data[12];
                    }
                    else
                    {
                        //Cm8500 password
                        adr = 7;
                        entries = (kvp.Value.Data[1] << 8) + kvp.Value.Data[2];
                    }

                    // Rejects header counts or strides that would run past the CRC bytes. This
                    // happens before any slot of this item is read or written.
                    CheckBlockRange(kvp.Value.Data, adr, wapLen, entries, 64, item_len - 2);

                    pwd = new byte[64];

                    string strToWrite = String.Empty;
                    string strTmp = String.Empty;

                    // A count of zero skips the loop, but the CRC is still rewritten below.
                    for (int i = 0; i < entries; i++)
                    {
                        Array.Clear(pwd, 0, 64);
                        Array.Copy(kvp.Value.Data, adr + i * wapLen, pwd, 0, 64);
                        encryptPassword = AESCryptography.HEXString(pwd);

                        // An all-zero slot counts as an empty password and is not decrypted. The
                        // empty string is then encrypted like any other value.
                        bool isAllZero = true;
                        foreach (char item in encryptPassword)
                        {
                            if (item != '0')
                            {
                                isAllZero = false;
                                break;
                            }
                        }

                        if (isAllZero)
                        {
                            strTmp = string.Empty;
                        }
                        else
                        {
                            strTmp = AESCryptography.AESDecrypt_Ex(encryptPassword, decryptKey, 0, 4);

                        }

                        // Decrypted text longer than 63 characters, or containing characters
                        // outside space to '~', is replaced by an empty password.
                        if (!IsValidASCIIPwdString(strTmp, 63))
                        {
                            strTmp = string.Empty;
                        }

                        byte[] data = AESCryptography.HexString2Bytes(AESCryptography.AESEncrypt_Ex(strTmp, encryptKey, 0, 4));
                        // The encrypted value must fill the 64-byte slot exactly. On a throw here,
                        // slots already rewritten in this item and in earlier items keep their new
                        // contents.
                        if (data.Length != 64)
                        {
                            throw new GeneralException(GeneralErrorCode.INVALID_PARAMETER);
                        }

                        int indx = 0;
                        Array.Copy(data, indx, kvp.Value.Data, adr + i * wapLen, 64);
                    }

                    byte[] itemData = kvp.Value.Data;
                    // For these types the CRC covers bytes 0 through len-3.
                    UpdateIshItemCRC(ref itemData, 0, item_len - 2);
                }
                else if (kvp.Key.IshType == 3664 || kvp.Key.IshType == 3665)
                {
                    // Default stride, used for type 3664, whose header supplies no stride.
                    int apLen = 139;

                    item_len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 0, item_len - 2);

                    if (kvp.Key.IshType == 3665)
                    {
                        //Ap8533 security key password
                        adr = 94;
                        // Type 3665 keeps its stride and count at the same header positions as
                        // type 1160.
                        apLen = (kvp.Value.Data[1] << 8) + kvp.Value.Data[2];
                        entries = (kvp.Value.Data[11] << 8) + kvp.Value.Data[12];
                    }
                    else
                    {
                        //Ap860 security key password
                        adr = 7;
                        entries = (kvp.Value.Data[1] << 8) + kvp.Value.Data[2];
                    }

                    CheckBlockRange(kvp.Value.Data, adr, apLen, entries, 64, item_len - 2);

                    pwd = new byte[64];

                    string strToWrite = String.Empty;
                    string strTmp = String.Empty;

                    for (int i = 0; i < entries; i++)
                    {
                        Array.Clear(pwd, 0, 64);
                        Array.Copy(kvp.Value.Data, adr + i * apLen, pwd, 0, 64);
                        encryptPassword = AESCryptography.HEXString(pwd);

                        bool isAllZero = true;
                        foreach (char item in encryptPassword)
                        {
                            if (item != '0')
                            {
                                isAllZero = false;
                                break;
                            }
                        }

                        if (isAllZero)
                        {
                            strTmp = string.Empty;
                        }
                        else
                        {
                            strTmp = AESCryptography.AESDecrypt_Ex(encryptPassword, decryptKey, 0, 4);

                        }

                        if (!IsValidASCIIPwdString(strTmp, 63))
                        {
                            strTmp = string.Empty;
                        }

                        byte[] data = AESCryptography.HexString2Bytes(AESCryptography.AESEncrypt_Ex(strTmp, encryptKey, 0, 4));
                        if (data.Length != 64)
                        {
                            throw new GeneralException(GeneralErrorCode.INVALID_PARAMETER);
                        }

                        int indx = 0;
                        Array.Copy(data, indx, kvp.Value.Data, adr + i * apLen, 64);
                    }

                    byte[] itemData = kvp.Value.Data;
                    UpdateIshItemCRC(ref itemData, 0, item_len - 2);
                }
            }
        }

        /// <summary>
        /// Works like UpdateWiFiEncryptPassword but uses 33-byte slots and passes 3 instead of 4 as
        /// the last AES argument. An empty or invalid password is replaced by the default password
        /// rather than by an empty string. Type 1027 has a single slot at offset 396; types 3664
        /// and 3665 hold a series of slots.
        /// </summary>
        public static void UpdateExternalDataModemEncryptPassword(PbaObject pba, byte[] decryptKey, byte[] encryptKey)
        {
            const int PASSWORD_BLOCK_SIZE = 33;
            int adr;
            string encryptPassword = String.Empty;
            IshItemCollection ishItemCollection = pba.GetCodeplugInIshItemCollection();

            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1027)
                {
                    string strToWrite = String.Empty;
                    string strTmp = String.Empty;

                    int len = kvp.Value.Data.Length;
                    // Items shorter than 430 bytes are skipped and left unchanged, including their
                    // CRC.
                    if (len < 430)
                    {
                        continue;
                    }
                    CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                    adr = 396;
                    int num = PASSWORD_BLOCK_SIZE;
                    byte[] buffer = new byte[num];

                    Array.Copy(kvp.Value.Data, adr, buffer, 0, num);
                    encryptPassword = AESCryptography.HEXString(buffer);
                    bool isAllZero = true;
                    foreach (char item in encryptPassword)
                    {
                        if (item != '0')
                        {
                            isAllZero = false;
                            break;
                        }
                    }
                    if (isAllZero)
                    {
                        //original WiFi pwd is empty, change to be '12345'
                        strToWrite = "12345";
                    }
                    else
                    {
                        strToWrite = AESCryptography.AESDecrypt_Ex(encryptPassword, decryptKey, 0, 3);
                    }

                    if (!IsValidASCIIPwdString(strToWrite, 32))
                    {
                        strToWrite = "12345";
                    }

                    // The encrypted hex is cut to 66 characters, which is 33 bytes, to fit the
                    // slot. Substring throws ArgumentOutOfRangeException if the encrypted hex is
                    // shorter than that.
                    byte[] data = AESCryptography.HexString2Bytes(AESCryptography.AESEncrypt_Ex(strToWrite, encryptKey, 0, 3).Substring(0, 2 * PASSWORD_BLOCK_SIZE));
                    int indx = 0;
                    Array.Copy(data, indx, kvp.Value.Data, adr, num);

                    byte[] itemData = kvp.Value.Data;
                    // For type 1027 the CRC covers bytes 1 through len-3, so byte 0 is excluded.
                    // This differs from the range used for types 3664 and 3665 below.
                    UpdateIshItemCRC(ref itemData, 1, len - 3);
                }
                else if (kvp.Key.IshType == 3664 || kvp.Key.IshType == 3665)
                {
                    string strToWrite = String.Empty;
                    string strTmp = String.Empty;

                    int item_len = kvp.Value.Data.Length;
                    int apLen = 139;

                    int blockCount = 1;
                    if (kvp.Key.IshType == 3665)
                    {
                        //Ap8533 cli command pwd
                        adr = 61;
                        apLen = (kvp.Value.Data[1] << 8) + kvp.Value.Data[2];
                        blockCount = (kvp.Value.Data[11] << 8) + kvp.Value.Data[12];
                    }
                    else
                    {
                        //Ap860 cli command pwd
                        adr = 7;
                        blockCount = (kvp.Value.Data[1] << 8) + kvp.Value.Data[2];
                    }

                    // The slot width is 33 here, so strides and counts are checked against the
                    // narrower block.
                    CheckBlockRange(kvp.Value.Data, adr, apLen, blockCount, PASSWORD_BLOCK_SIZE, item_len - 2);

                    CalcuateCRC16(kvp.Value.Data, 1, item_len - 3);

                    byte[] buffer = new byte[PASSWORD_BLOCK_SIZE];

                    for (int i = 0; i < blockCount; i++)
                    {
                        Array.Clear(buffer, 0, PASSWORD_BLOCK_SIZE);

                        Array.Copy(kvp.Value.Data, adr + i * apLen, buffer, 0, PASSWORD_BLOCK_SIZE);
                        encryptPassword = AESCryptography.HEXString(buffer);
                        bool isAllZero = true;
                        foreach (char item in encryptPassword)
                        {
                            if (item != '0')
                            {
                                isAllZero = false;
                                break;
                            }
                        }
                        if (isAllZero)
                        {
                            //original WiFi pwd is empty, change to be '12345'
                            strToWrite = "12345";
                        }
                        else
                        {
                            strToWrite = AESCryptography.AESDecrypt_Ex(encryptPassword, decryptKey, 0, 3);
                        }

                        if (!IsValidASCIIPwdString(strToWrite, 32))
                        {
                            strToWrite = "12345";
                        }

                        byte[] data = AESCryptography.HexString2Bytes(AESCryptography.AESEncrypt_Ex(strToWrite, encryptKey, 0, 3).Substring(0, 2 * PASSWORD_BLOCK_SIZE));
                        int indx = 0;
                        Array.Copy(data, indx, kvp.Value.Data, adr + i * apLen, PASSWORD_BLOCK_SIZE);
                    }

                    byte[] itemData = kvp.Value.Data;
                    // Bytes 0 through len-3 are covered here, unlike the range used for type 1027
                    // above.
                    UpdateIshItemCRC(ref itemData, 0, item_len - 2);
                }
            }
        }

        /// <summary>
        /// Throws INVALID_PARAMETER unless count blocks of blockSize bytes, spaced stride apart
        /// from adr, end at or before end, and end itself lies within data. When there is more than
        /// one block, a stride smaller than a block is also rejected. A count of zero or less
        /// passes without checks. The long cast keeps a large count times stride from overflowing
        /// int. Example: with adr 7, stride 139, blockSize 64 and end 500, a count of 4 reaches
        /// 7+3*139+64=488 and passes, while a count of 5 reaches 627 and throws.
        /// </summary>
        private static void CheckBlockRange(byte[] data, int adr, int stride, int count, int blockSize, int end)
        {
            if (count <= 0)
            {
                return;
            }
            if ((count > 1 && stride < blockSize) || end > data.Length ||
                adr + (long)(count - 1) * stride + blockSize > end)
            {
                throw new GeneralException(GeneralErrorCode.INVALID_PARAMETER);
            }
        }

        /// <summary>
        /// Returns true when pwd has at most length characters, all between space (0x20) and '~'
        /// (0x7E). An empty string passes, and a null string throws at pwd.Length.
        /// </summary>
        private static bool IsValidASCIIPwdString(string pwd, int length)
        {
            if (pwd.Length > length)
            {
                return false;
            }

            foreach (char passwordChar in pwd)
            {
                if (passwordChar > '~' || passwordChar < ' ')
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Reports whether any type 1150 item exists, which is the item ReadEncryptPassword and
        /// WriteEncryptPassword use. Both of those do nothing when it is absent.
        /// </summary>
        public static bool IsPINPSWBlockExist(PbaObject pba)
        {
            bool encryptPasswordExist = false;
            IshItemCollection ishItemCollection = pba.GetCodeplugInIshItemCollection();
            string encryptPassword = String.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1150)
                {
                    encryptPasswordExist = true;
                    break;
                }
            }

            return encryptPasswordExist;
        }
        /// <summary>
        /// Decodes encryptedPwd from hex and writes it at offset 1 of the first type 1150 item,
        /// then refreshes the CRC over bytes 1 through len-3. If the decoded value is not exactly
        /// 48 bytes, it throws before writing anything.
        /// </summary>
        public static void WriteEncryptPassword(PbaObject pbaToWrite, string encryptedPwd)
        {
            IshItemCollection ishItemCollection = pbaToWrite.GetCodeplugInIshItemCollection();
            string encryptPassword = String.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1150)
                {
                    int adr = 1;
                    int num = 48;
                    int len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                    byte[] buffer = AESCryptography.HexString2Bytes(encryptedPwd);
                    if (buffer.Length != num)
                    {
                        throw new GeneralException(GeneralErrorCode.INVALID_PARAMETER);
                    }
                    Array.Copy(buffer, 0, kvp.Value.Data, adr, num);
                    byte[] itemData = kvp.Value.Data;
                    UpdateIshItemCRC(ref itemData, 1, len - 3);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes head and tail as big-endian UTF-16, two bytes per character; for example, "AB"
        /// becomes 00 41 00 42. Both 34-byte fields are zeroed first, so shorter values end up
        /// zero-padded. The private ReadClearPassword relies on this padding when it trims trailing
        /// NUL characters. Head is limited to 8 bytes (4 characters) and tail to 34 bytes (17
        /// characters).
        /// </summary>
        public static void WriteClearPassword(PbaObject pbaToWrite, string targetPwdHead, string targetPwdTail)
        {
            IshItemCollection ishItemCollection = pbaToWrite.GetCodeplugInIshItemCollection();
            string clearPassword = String.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1028)
                {
                    int adrHead = 103;
                    int adrTail = 155;
                    int len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                    byte[] bufferHead = Encoding.BigEndianUnicode.GetBytes(targetPwdHead);
                    byte[] bufferTail = Encoding.BigEndianUnicode.GetBytes(targetPwdTail);
                    if (bufferHead.Length > 8 || bufferTail.Length > 34)
                    {
                        throw new GeneralException(GeneralErrorCode.INVALID_PARAMETER);
                    }
                    Array.Clear(kvp.Value.Data, adrHead, CLEAR_PASSWORD_LEN);
                    Array.Clear(kvp.Value.Data, adrTail, CLEAR_PASSWORD_LEN);
                    Array.Copy(bufferHead, 0, kvp.Value.Data, adrHead, bufferHead.Length);
                    Array.Copy(bufferTail, 0, kvp.Value.Data, adrTail, bufferTail.Length);
                    byte[] itemData = kvp.Value.Data;
                    UpdateIshItemCRC(ref itemData, 1, len - 3);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets bytes 18 and 34 of a raw item array to 111, then refreshes its CRC over bytes 0
        /// through len-3. The array must be at least 35 bytes long.
        /// </summary>
        public static void UpdateIPAddress(ref byte[] Data)
        {
            Data[18] = 111;
            Data[34] = 111;
            UpdateIshItemCRC(ref Data, 0, Data.Length - 2);
        }

        /// <summary>
        /// Reverses WriteClearPassword: it decodes both 34-byte fields as big-endian UTF-16 and
        /// strips the zero padding. Both outputs stay empty when no type 1028 item exists.
        /// </summary>
        private static void ReadClearPassword(PbaObject pba, out string head, out string tail)
        {
            IshItemCollection ishItemCollection = pba.GetCodeplugInIshItemCollection();
            head = string.Empty;
            tail = string.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 1028)
                {
                    int adrHead = 103;
                    int adrTail = 155;
                    int len = kvp.Value.Data.Length;
                    CalcuateCRC16(kvp.Value.Data, 1, len - 3);
                    byte[] bufferHead = new byte[CLEAR_PASSWORD_LEN];
                    byte[] bufferTail = new byte[CLEAR_PASSWORD_LEN];
                    Array.Copy(kvp.Value.Data, adrHead, bufferHead, 0, bufferHead.Length);
                    Array.Copy(kvp.Value.Data, adrTail, bufferTail, 0, bufferTail.Length);
                    //UNICODE -> ASCII
                    head = Encoding.BigEndianUnicode.GetString(bufferHead).TrimEnd('\0');
                    tail = Encoding.BigEndianUnicode.GetString(bufferTail).TrimEnd('\0');
                    break;
                }
            }
        }

        /// <summary>
        /// Copies address into the first type 900 item that is long enough, starting at index, then
        /// refreshes the CRC over bytes 1 through len-3. Items that are too short are skipped and
        /// the search goes on. If none fits, nothing is written.
        /// </summary>
        public static void WriteMacAddress(PbaObject pbaToWrite, byte[] address, int index)
        {
            IshItemCollection ishItemCollection = pbaToWrite.GetCodeplugInIshItemCollection();
            string encryptPassword = String.Empty;
            foreach (KeyValuePair<IshHeader, IshItem> kvp in ishItemCollection)
            {
                if (kvp.Key.IshType == 900)
                {
                    // The strict comparison requires at least one byte after the copied address.
                    if (kvp.Value.Data.Length > index + address.Length)
                    {
                        int len = kvp.Value.Data.Length;
                        Array.Copy(address, 0, kvp.Value.Data, index, address.Length);
                        byte[] itemData = kvp.Value.Data;
                        UpdateIshItemCRC(ref itemData, 1, len - 3);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Computes the CRC16 over data[start] to data[start+length-1] and stores it high byte
        /// first in the last two bytes; for example, 0x1A2B is stored as 0x1A, 0x2B. The caller
        /// chooses the range, and each item type uses either a start of 0 or of 1.
        /// </summary>
        private static void UpdateIshItemCRC(ref byte[] data, int start, int length)
        {
            int length2 = data.Length;
            ushort num = CalcuateCRC16(data, start, length);
            data[length2 - 2] = (byte)(num >> 8);
            data[length2 - 1] = (byte)(num & 0xff);
        }
        /// <summary>
        /// Seeds the CRC with 0, delegates to RcmpBaseMessage.CalculateCRC16, and keeps only the
        /// low 16 bits.
        /// </summary>
        private static ushort CalcuateCRC16(byte[] data, int start, int length)
        {
            uint crc16 = 0;
            crc16 = RcmpBaseMessage.CalculateCRC16(ref crc16, data, start, length);
            return (ushort)crc16;
        }
    }
}
