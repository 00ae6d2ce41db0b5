/*
 * Maps WiFiEncryptionMode values to display text through DescriptionAttribute. The list of all
 * descriptions, and the texts for None and Enhanced_Open, are computed once at type
 * initialization. Open modes are then recognised by comparing text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// This is the constants for WiFiEncryptionMode enum value on description.
    /// </summary>
    public static class WiFiEncryptionModeUtility
    {
        /// <summary>
        /// Get the encryption descriptions from enum.
        /// </summary>
        public static List<string> LoadEncryptions { get; } =
            Enum.GetValues(typeof(WiFiEncryptionMode)).Cast<WiFiEncryptionMode>().Select(x =>
            {
                var description = GetEnumDescription(x);
                return description.ToString();
            }).ToList();

        private static readonly string descriptionForNone = GetEnumDescription(WiFiEncryptionMode.None);

        private static readonly string descriptionForEnhancedOpen = GetEnumDescription(WiFiEncryptionMode.Enhanced_Open);

        public static string GetEnumDescription(Enum value)
        {
            // Reflection looks up the enum field by name. A field with a Description attribute
            // yields that text; otherwise the member name itself is returned.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            if (attributes != null && attributes.Any())
            {
                return attributes.Single().Description;
            }

            return value.ToString();
        }

        /// <summary>
        /// check it's wifi encryption open mode or not.
        /// </summary>
        public static bool IsWiFiEncryptionModeDescriptionOpen(string wiFiEncryptionMode)
        {
            // The comparison is on description text and is exact and case-sensitive, so null or
            // differently cased input returns false.
            return wiFiEncryptionMode == descriptionForNone || wiFiEncryptionMode == descriptionForEnhancedOpen;
        }
    }
}
