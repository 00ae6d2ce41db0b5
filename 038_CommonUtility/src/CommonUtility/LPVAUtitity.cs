/*
 * Holds the file extensions for voice-announcement, text-to-speech, sensor and configuration
 * files, builds file-dialog filter strings from them, and tests paths against them by
 * case-insensitive suffix. It also turns a PCRLanguagePack or a LanguageSettingDesc into a
 * PcrLanguagePackInfo. The class keeps no state besides its constants, so its members can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Globalization;

namespace CommonUtility
{
    public static class LPVAUtitity
    {
        /// <summary>
        /// Each extension includes the leading dot, so a path such as "reportwav" does not match
        /// ".wav".
        /// </summary>
        public const string TTSExtension = ".ttspack";
        public const string WavExtension = ".wav";
        public const string MvaExtension = ".mva";
        public const string BSExtension = ".jteds";
        public const string WOCExtension = ".json";

        public static string VAFilesFilter
        {
            get
            {
                // Gives the label, a '|', then both wildcard patterns joined by ';', for example
                // "Voice Announcements|*.mva;*.wav".
                return string.Format(CultureInfo.InvariantCulture, "Voice Announcements|*{0};*{1}", MvaExtension, WavExtension);
            }
        }

        public static bool IsWavExtension(string filePath)
        {
            // This is an ordinal, case-insensitive suffix test, so "Intro.WAV" matches. A null
            // path throws NullReferenceException here and in every other Is...Extension check.
            if (filePath.EndsWith(WavExtension, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool IsMvaExtension(string filePath)
        {
            if (filePath.EndsWith(MvaExtension, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool IsTTSExtension(string filePath)
        {
            if (filePath.EndsWith(TTSExtension, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool IsBSExtension(string filePath)
        {
            if (filePath.EndsWith(BSExtension, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool IsSupportedVAExtension(string filePath)
        {
            // Accepts .mva, .wav and .ttspack paths; .jteds and .json paths return false.
            if (IsMvaExtension(filePath) || IsWavExtension(filePath) || IsTTSExtension(filePath))
            {
                return true;
            }
            return false;
        }

        public static string LPValueConvertFromCPValue(Type typeOfFieldLov, string fieldValue)
        {
            int iValue;
            // Only a value that parses as an int is looked up. Anything else, such as null or
            // "abc", skips the loop and reaches the ArgumentException.
            if (int.TryParse(fieldValue, out iValue))
            {
                // Every public static field of the type must hold a KeyValuePair<string, int?>, or
                // the unboxing cast throws InvalidCastException. The Key of the first field whose
                // Value equals the number is returned, so "3" with a field ("High", 3) gives
                // "High". A null Value never matches.
                foreach (FieldInfo field in typeOfFieldLov.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
                {
                    var pairValue = (KeyValuePair<string, int?>)field.GetValue(null);
                    if (pairValue.Value == iValue)
                    {
                        return pairValue.Key;
                    }
                }
            }

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Can't find any item whose CPValue is '{0}' from type '{1}'.", fieldValue, typeOfFieldLov?.Name));
        }
        
        public static string TTSFilesFilter
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "Text To Speech Files|*{0}", TTSExtension);
            }
        }

        public static bool IsSupportedTTSExtension(string filePath)
        {
            if (filePath.EndsWith(TTSExtension, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static PcrLanguagePackInfo Convert_PCRLanguagePack_to_PCRLanguagePackInfo(PCRLanguagePack pak)
        {
            PcrLanguagePackInfo item = new PcrLanguagePackInfo();
            // Only the first two dot-separated parts are read, so "2.7" and "2.7.1" both give 2
            // and 7. A version with no dot throws IndexOutOfRangeException, and a non-numeric part
            // throws FormatException.
            string[] vers = pak.PackageVersion.Split('.');
            item.MajorVersion = Convert.ToUInt32(vers[0], CultureInfo.InvariantCulture);
            item.MinorVersion = Convert.ToUInt32(vers[1], CultureInfo.InvariantCulture);
            item.Name = pak.PackageName;
            item.PackID = pak.PackageID;
            // The same UUID text fills both path fields; without a UUID neither is set.
            if (pak.FileUuid.HasValue)
            {
                item.PackFilePath = pak.FileUuid.ToString();
                item.sourceFilePath = pak.FileUuid.ToString();
            }
            return item;
        }

        public static string BSFilesFilter
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "Bluetooth Sensor Files|*{0}", BSExtension);
            }
        }

        public static PcrLanguagePackInfo Convert_LanguageSettingDesc_to_PCRLanguagePackInfo(LanguageSettingDesc languageSettingItem)
        {
            // When the setting has no name, the name comes from the resource repository, keyed by
            // the ID with '-' turned into '_' ("en-us" looks up "en_us"). Both versions are fixed
            // at 0.
            return new PcrLanguagePackInfo()
            {
                Name = string.IsNullOrEmpty(languageSettingItem.LanguageName) 
                    ? RFResourceRepository.PCRResourceHelper.Instance().GetRFResourceValueByResourceID(PCRLanguageUtility.ToResourceID(languageSettingItem.LanguageID)) 
                    : languageSettingItem.LanguageName,
                PackID = languageSettingItem.LanguageID,
                MajorVersion = 0,
                MinorVersion = 0
            };
        }

        public static string WOCFilesFilter
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "WAVE OnCloud configuration files|*{0}", WOCExtension);
            }
        }

        /// <summary>
        /// The language pack a codeplug's language setting names, by its ID and name.
        /// </summary>
        public static PcrLanguagePackInfo Convert_LanguageSettingDesc_to_TALVINORLanguagePackInfo(LanguageSettingDesc languageSetting)
        {
            // Unlike the method above, this one does not set versions and has no resource fallback
            // for an empty name.
            return new PcrLanguagePackInfo { PackID = languageSetting.LanguageID, Name = languageSetting.LanguageName };
        }
    }
}
