/*
 * Reads the binary header of a text-to-speech language pack and turns it into a package.
 * ParsePackageFile checks the extension, and ParseTTSFile loads all bytes and hands them to
 * GenerateFromPackData. GenerateFromPackData walks fixed-size fields in order with a shared
 * offset, decoding little-endian integers and null-terminated UTF-16 strings. It then builds a tag
 * from the language, speaker and gender, and ConvertTTS2Package, which a subclass can override,
 * maps the result into a package.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using CommonUtility;
using BL.Utility;

namespace BL.PackageProcessor
{
    /// <summary>
    /// Carries the values decoded from a pack header. URL is set separately by ParseTTSFile after
    /// decoding.
    /// </summary>
    public class TTSInformation
    {
        public string LanguageID;
        public string SpeakerName;
        public byte VoiceGender;
        public UInt32 MajorVersion;
        public UInt32 MinorVersion;
        public UInt32 Size;
        public String Name;

        public String TTSName { get; set; }
        public String URL { get; set; }
    }

    /// <summary>
    ///  Handler of PCR TTS(Text to Speech) Package
    /// </summary>
    public class PCRTTSProcessor : ITTSPkgProcessor
    {
        private const int TTS_HEADER_SIZE = 0;
        public const string TTSLANGPACKPREFIX = "TTSLANGPACK_";

        #region IPkgProcessor Members

        public Package ParsePackageFile(Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo packageFile)
        {
            if (!LPVAUtitity.IsSupportedTTSExtension(packageFile.pkgFile.FullName))
            {
                throw new LegacyCommonException(CommonErrorCode.INVALID_TTS_FILE);
            }

            TTSInformation ttsFileInfo = ParseTTSFile(packageFile.pkgFile.FullName);

            return ConvertTTS2Package(ttsFileInfo);
        }

        #endregion

        /// <summary>
        /// Any failure, from opening the file to a header shorter than its fields, becomes
        /// PCRTTS_PARSE_FAIL, and the original exception is not kept. Opening with FileShare.Read
        /// stops other writers only while the length is checked.
        /// </summary>
        public TTSInformation ParseTTSFile(String filePath)
        {
            TTSInformation ttsFileInfo;

            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                using (fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    if (Convert.ToInt32(fileInfo.Length, NumberFormatInfo.InvariantInfo) < 0)
                    {
                        throw new LegacyCommonException(CommonErrorCode.PCRTTS_PARSE_FAIL);
                    }
                }
                byte[] packData = File.ReadAllBytes(filePath);
                ttsFileInfo = GenerateFromPackData(packData);
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.PCRTTS_PARSE_FAIL);
            }

            // URL is the path exactly as the caller passed it.
            ttsFileInfo.URL = filePath;
            return ttsFileInfo;
        }

        /// <summary>
        /// Field order and widths must stay as listed, because each read moves the shared offset
        /// forward. The header takes 344 bytes: the speaker starts at byte 303 and the gender byte
        /// sits at 343. A shorter array makes a copy throw, and ParseTTSFile reports that as a
        /// parse failure.
        /// </summary>
        private static TTSInformation GenerateFromPackData(byte[] packData)
        {
            TTSInformation ttsInfo = new TTSInformation();
            int offset = 0;

            //Skip Header
            processHeaderInt(ref packData, ref offset);
            //Language ID
            ttsInfo.LanguageID = processHeaderString(ref packData, ref offset, 16);
            //Major Version
            ttsInfo.MajorVersion = (UInt32) processHeaderInt(ref packData, ref offset);
            //Minor Version
            ttsInfo.MinorVersion = (UInt32) processHeaderInt(ref packData, ref offset);
            //Update Minor Version
            processHeaderInt(ref packData, ref offset);
            //Size
            ttsInfo.Size = (UInt32) processHeaderInt(ref packData, ref offset);
            //Speaker Name
            ttsInfo.Name = processHeaderString(ref packData, ref offset, 80 * 2);

            //not need now: Start
            //Years
            processHeaderInt(ref packData, ref offset);
            //Month
            processHeaderInt(ref packData, ref offset);
            //Day
            processHeaderInt(ref packData, ref offset);
            //Hour
            processHeaderInt(ref packData, ref offset);
            //Minutes
            processHeaderInt(ref packData, ref offset);
            //UID,SR
            processHeaderString(ref packData, ref offset, 12);
            //Reserved
            processHeaderString(ref packData, ref offset, 75);

            //Speaker
            ttsInfo.SpeakerName = processHeaderString(ref packData, ref offset, 40);
            //Gender
            ttsInfo.VoiceGender = processHeaderByte(ref packData, ref offset);
            //not need now: End

            //make TTSGUI CCU
            ttsInfo.TTSName = GenerateTag(ttsInfo.LanguageID, ttsInfo.SpeakerName, ttsInfo.VoiceGender);
            return ttsInfo;
        }

        /// <summary>
        /// Builds a display label such as "English: Anna (Female)". It looks up localized resource
        /// strings under keys like TTSLANGPACK_en_US, with dashes in the language ID changed to
        /// underscores, and falls back to the raw values when a key has no entry. When no resource
        /// exists for the gender, 0 becomes "Female" and any other value becomes "Male".
        /// </summary>
        public static string GenerateTTSGUIName(string languageID,string speakerName,byte gender)
        {
            string name = string.Empty;

            // replace @ - @ to @_@
            languageID = languageID.Replace('-', '_');
            // replace @ @ to @-@
            speakerName = speakerName.Replace(' ', '-');

            string voiceGender = TTSLANGPACKPREFIX + gender.ToString(CultureInfo.InvariantCulture);

            string langId = Pritatro.CommonCPS.ResourceRepository.Resources.ResourceManager.GetString(TTSLANGPACKPREFIX + languageID);
            string speaker = Pritatro.CommonCPS.ResourceRepository.Resources.ResourceManager.GetString(TTSLANGPACKPREFIX + speakerName);
            string genderValue = Pritatro.CommonCPS.ResourceRepository.Resources.ResourceManager.GetString(voiceGender);

            if (System.String.IsNullOrEmpty(langId))
            {
                langId = languageID;
            }

            if (System.String.IsNullOrEmpty(speaker))
            {
                speaker = speakerName;
            }

            if (System.String.IsNullOrEmpty(genderValue))
            {
                if (gender.Equals(0))
                {
                    genderValue = "Female";
                }
                else
                {
                    genderValue = "Male";
                }
            }
            name = String.Format(CultureInfo.InvariantCulture, "{0}: {1} ({2})", langId, speaker, genderValue);
            return name;
        }

        /// <summary>
        /// Unlike GenerateTTSGUIName, this keeps dashes in the ID and replaces only the spaces in
        /// the speaker name. For example, "en-US", "Anna Lee" and 0 give
        /// "TTSLANGPACK_en-US_Anna-Lee_0".
        /// </summary>
        public static string GenerateTag(string id, string speakerName, byte gender)
        {
            // prefix
            string name = TTSLANGPACKPREFIX + id + "_";

            // replace @ @ to @-@
            name += speakerName.Replace(' ', '-') + "_";

            // voice gender
            name += gender.ToString(CultureInfo.InvariantCulture);

            return name;
        }

        /// <summary>
        /// Reads 4 bytes at the offset as a little-endian integer and moves the offset past them.
        /// For example, bytes 10 00 00 00 give 16.
        /// </summary>
        private static int processHeaderInt(ref byte[] data, ref int offset)
        {
            int length = 4;
            byte[] fieldBytes = new byte[length];
            Buffer.BlockCopy(data, offset, fieldBytes, 0, length);

            int value;
            LCvtByteArrayToInt(ref fieldBytes, out value);

            offset = offset + length;

            return value;
        }

        private static byte processHeaderByte(ref byte[] data, ref int offset)
        {
            byte tempByte = data[offset];
            offset = offset + 1;
            return tempByte;
        }

        /// <summary>
        /// Always advances by the full field width, even when the text ends early on a zero
        /// character, so the next field starts at the right place.
        /// </summary>
        private static string processHeaderString(ref byte[] data, ref int offset, int length)
        {
            byte[] fieldBytes = new byte[length];
            Buffer.BlockCopy(data, offset, fieldBytes, 0, length);

            offset = offset + length;

            return LCvtByteArray2UnicodeString(fieldBytes);
        }

        /// <summary>
        /// Combines each byte pair as low byte plus high byte times 256 and stops at the first zero
        /// character. For example, 65 00 66 00 00 00 gives "AB". With an odd length, the final byte
        /// is ignored, so the 75-byte field covers only 37 characters.
        /// </summary>
        public static string LCvtByteArray2UnicodeString(byte[] byteArray)
        {
            StringBuilder retValue = new StringBuilder(string.Empty);
            int unicodechar = 0;

            for (int i = 0; i < (byteArray.Length / 2); i++)
            {
                unicodechar = byteArray[(i * 2)] + (byteArray[(i * 2) + 1] * 256);
                if (unicodechar == 0)
                {
                    break;
                }
                retValue.Append(Convert.ToChar(unicodechar).ToString(CultureInfo.InvariantCulture));
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Weights byte i by 256 to the power i, so the first byte is the least significant.
        /// </summary>
        private static void LCvtByteArrayToInt(ref byte[] db, out Int32 cpValue)
        {
            cpValue = 0;
            cpValue = 0;

            for (int i = 0; i < db.Length; i++)
            {
                cpValue += (int)Math.Pow(256, i) * db[i];
            }
        }

        /// <summary>
        /// Virtual so that PcrCps20TtsProcessor can return its own package type with extra fields.
        /// The package name is the tag built by GenerateTag.
        /// </summary>
        public virtual Package ConvertTTS2Package(TTSInformation ttsInfo)
        {
            TTSPackage pkg = new PCRTextToSpeech
            {
                //TTS pkg information
                LanguageID = ttsInfo.LanguageID,
                PackageName = ttsInfo.TTSName,
                SpeakerName = ttsInfo.SpeakerName,
                VoiceGender = ttsInfo.VoiceGender
            };

            pkg.RMFile = new RMFile
            {
                Url = ttsInfo.URL
            };

            return pkg;
        }
    }
}
