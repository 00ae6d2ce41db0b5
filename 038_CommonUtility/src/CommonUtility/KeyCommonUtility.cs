/*
 * Validates key ids, aliases and values for OTAP, privacy, RAS, symmetric and pre-shared keys, and
 * moves those keys between a PCRKeyData object and two stored forms: a DBNode configuration tree
 * and nested sync-record lists. Loading walks the tree root's first child to the sections named
 * Security, MNISSecurity and DMR3Security. It sends each key set by name to a Merge method, which
 * validates every record, keeps bad values as null and drops records whose id or alias fails.
 * Updating goes the other way: each Update or Sync method indexes the source keys by id or alias
 * and overwrites matching records, writing a fixed F string or an empty string when a key has no
 * value. Primary and MNIS privacy and symmetric sets, and both pre-shared sets, share one list
 * each, so loading appends both sections into it and updating writes it back to both.
 */
namespace CommonUtility { 
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security;
    using System.Text;
    using Pritatro.CommonCPS.Server;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
    using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

    /// <summary>
    /// Apart from the two read-only name arrays, the instance holds no state; every method works
    /// only on its arguments, so calls need no particular order and one instance can serve any
    /// number of configurations.
    /// </summary>
    public class KeyCommonUtility : IKeyCommonUtility {
        #region Constants

        // General Constants
        private const int ZERO = 0;

        // OTAP
        private const int MAXOTAPAUTHORIZATIONKEYID = 65535;

        // privacy
        private const int MAXPRIVACYKEYID = 255;

        // symmetric
        private const int MAXSYMMETRICKEYID = 255;
        /// <summary>
        /// Inclusive bounds on the trimmed length of a RAS key value. The RAS regex repeats the
        /// same 6 to 24 range, so changing only one of them leaves the tighter bound in force.
        /// </summary>
        private const int MINCHARRASKEYVALUE = 6;
        private const int MAXCHARRASKEYVALUE = 24;
        /// <summary>
        /// The first group takes 1 to 9 hex digits and the second 0 or 1, so together they accept 1
        /// to 10 hex digits, the same range as the privacy pattern: 'A1B2C3D4E5' (10 digits)
        /// matches and 'A1B2C3D4E5F' (11) does not.
        /// </summary>
        private const string REG_OTAP_KEY_VALUE = "^[a-fA-F0-9]{1,9}[a-fA-F0-9]{0,1}$";
        private const string REG_PRIVACY_KEY_VALUE = "^[a-fA-F0-9]{1,10}$";
        /// <summary>
        /// Accepts 1 to 64 hex digits with no separators, so a short value such as '1F' also
        /// passes; IsSymmetricKeyValueValid applies it after trimming.
        /// </summary>
        private const string REG_SYMMETRIC_KEY_VALUE = "^[a-fA-F0-9]{1,64}$";
        //Reg for RAS Key validation
        private const string REG_RAS_KEY_VALUE = @"^[a-zA-Z0-9\$#_-]{6,24}$";

        //PreShared
        private const int MAXBYTESPreSharedKEYALIAS = 16;
        /// <summary>
        /// Exactly 32 hex digits; any shorter or longer value fails, and IsPreSharedKeyValueValid
        /// applies it to the untrimmed string.
        /// </summary>
        private const string REG_PreShared_KEY_VALUE = "^[0-9a-fA-F]{32}$";

        #endregion

        #region Constructor
        
        public KeyCommonUtility()
        { }
        #endregion

        #region Database Key Attribute validation methods

        /// <summary>
        /// Key set node names accepted by IsPCRKeySet. Matching is exact and case-sensitive,
        /// because Contains on a string array uses default string equality.
        /// </summary>
        readonly string[] PCRKeySets = new[]
        {
            "OTAPAuthenticationKey",
            "EnhancedPrivacyKeys",
            "RASKeys",
            "AESKeys",
            "MNISEnhancedPrivacyKeys",
            "MNISSymmetricKeys",
        };

        /// <summary>
        /// Field names checked by IsVirtualAlias; each one is the alias column of a key set that
        /// the Merge and Update methods below read and write (OTAP, primary and MNIS privacy,
        /// primary and MNIS symmetric).
        /// </summary>
        readonly string[] PCRKeyVirtualAliases = new[]
        {
            "OC_OTAPCTMKYALS",
            "ENHPRI_PKEYALIAS",
            "AESPRI_PKEYALIAS",
            "MNISENHPRI_PKEYALIAS",
            "MNISSYM_PKEYALIAS",
        };

        public bool IsPCRKeySet(string setType)
        {
            // Exact, case-sensitive membership test; null or any unlisted name returns false.
            return this.PCRKeySets.Contains(setType);
        }

        public bool IsVirtualAlias(string name)
        {
            return this.PCRKeyVirtualAliases.Contains(name);
        }

        /// <summary>
        /// Returns true only when every OTAP, privacy and symmetric id and every RAS and pre-shared
        /// alias in newIDs already appears in existedCache. Except is a set difference, so
        /// duplicates in newIDs do not matter and extra cached entries are ignored: cached OTAP ids
        /// {1, 2} with new ids {2} pass, while new ids {2, 3} fail because 3 is left over.
        /// </summary>
        public bool IsKeysCached(PCRKeyData existedCache, PCRKeyData newIDs)
        {
            // A missing cache never counts as holding anything, even when newIDs is empty.
            if (existedCache == null)
            {
                return false;
            }

            if (
                newIDs.OTAPKeys.Select(k => k.Id)
                    .Except(existedCache.OTAPKeys.Select(c => c.Id))
                    .ToList()
                    .Any()
                )
            {
                return false;
            }

            if (
                newIDs.PrivacyKeys.Select(k => k.Id)
                    .Except(existedCache.PrivacyKeys.Select(c => c.Id))
                    .ToList()
                    .Any()
                )
            {
                return false;
            }

            // RAS and pre-shared keys carry no numeric id, so they are compared by alias using
            // ordinal, case-sensitive string equality.
            if (
                newIDs.RASKeys.Select(k => k.Alias)
                    .Except(existedCache.RASKeys.Select(c => c.Alias))
                    .ToList()
                    .Any()
                )
            {
                return false;
            }

            if (
                newIDs.SymmetricKeys.Select(k => k.Id)
                    .Except(existedCache.SymmetricKeys.Select(c => c.Id))
                    .ToList()
                    .Any()
                )
            {
                return false;
            }

            if (
                newIDs.PreSharedKeys.Select(k => k.Alias)
                    .Except(existedCache.PreSharedKeys.Select(c => c.Alias))
                    .ToList()
                    .Any()
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// allowFullFValue decides whether a value of ten F digits counts as valid. UpdateOTAPKeys
        /// writes that string for keys without a value unless keepEmptyOtap is set.
        /// </summary>
        public bool IsOtapAuthenticationKeyValid(int? id, string alias, string value, bool allowFullFValue)
        {
            if (!allowFullFValue)
            {
               return this.IsOtapAuthenticationKeyIDValid(id) && this.IsOTAPAuthorizationKeyAliasValid(alias) && this.IsOTAPAuthorizationKeyValueValid(value);
            }
            // A null id passes here, because IsOtapAuthenticationKeyIDValid accepts null.
            var idAliasValid = this.IsOtapAuthenticationKeyIDValid(id) && this.IsOTAPAuthorizationKeyAliasValid(alias);
            var otapValid = false;

            // The ten-F value matches after trimming and in any case, and it skips the parse and
            // pattern checks; any other value goes through IsOTAPAuthorizationKeyValueValid with
            // shouldPackMaxOTAP at its default of false.
            if (null != value && value.Trim().Equals("FFFFFFFFFF", StringComparison.OrdinalIgnoreCase))
            {
                otapValid = true;
            }
            else
            {
               otapValid = this.IsOTAPAuthorizationKeyValueValid(value);
            }

            return idAliasValid && otapValid;
        }

        /// <summary>
        /// Unlike the privacy and symmetric id checks, a null id is valid here; a present id must
        /// be 1 to 65535 inclusive, so 0 and 65536 both fail.
        /// </summary>
        public bool IsOtapAuthenticationKeyIDValid(int? otapAuthenticationKeyID)
        {
            var validOtapAuthenticationKeyID = true;
            if (otapAuthenticationKeyID != null)
            {
                if (otapAuthenticationKeyID <= KeyCommonUtility.ZERO
                    || otapAuthenticationKeyID > KeyCommonUtility.MAXOTAPAUTHORIZATIONKEYID)
                {
                    validOtapAuthenticationKeyID = false;
                }
            }

            return validOtapAuthenticationKeyID;
        }

        /// <summary>
        /// The checks run in order. A blank value fails and the placeholder '∅' passes at once.
        /// Otherwise the string must parse as a non-zero 64-bit hex number, must not be ten F
        /// digits unless shouldPackMaxOTAP is set, and must match the 1-to-10-digit pattern.
        /// </summary>
        public bool IsOTAPAuthorizationKeyValueValid(string otapValue, bool shouldPackMaxOTAP = false)
        {
            if (string.IsNullOrWhiteSpace(otapValue))
            {
                return false;
            }

            // The placeholder passes without parsing. A caller that then converts the value to a
            // number, such as MergeMatrixOTAPKey, gets null for it through its own catch.
            if (otapValue.Equals("∅"))
            {
                return true;
            }

            long result = 0;
            try
            {
                // HexNumber allows surrounding white space but no '0x' prefix or sign, and more
                // than 16 digits overflows into the catch. The regex below sees the untrimmed
                // string, so a value with surrounding spaces parses here but still fails there.
                result = Int64.Parse(otapValue, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception)
            {
                return false;
            }

            // Rejects every all-zero spelling, such as '0' or '0000000000', which the pattern
            // alone would accept.
            if (result == 0)
            {
                return false;
            }

            // The comparison ignores case and surrounding spaces; it rejects the value only when
            // shouldPackMaxOTAP is false, so with the flag set a stored ten-F value survives and
            // loads as a number.
            if (shouldPackMaxOTAP is false && otapValue.Trim().ToUpperInvariant().Equals("FFFFFFFFFF"))
            {
                return false;
            }

            // This is the length check: a 12-digit value such as 'ABCDEF123456' parses above but
            // fails here.
            var reg = new System.Text.RegularExpressions.Regex(KeyCommonUtility.REG_OTAP_KEY_VALUE);

            return reg.IsMatch(otapValue);
        }

        public bool IsOTAPAuthorizationKeyAliasValid(string keyAlias)
        {
            // OTAP aliases only need to be non-blank; unlike pre-shared aliases they have no
            // length limit.
            return this.IsKeyAliasValid(keyAlias);
        }

        public bool IsPrivacyKeyValid(int? id, string alias, string value, bool isBlankValueValid = false)
        {
            // isBlankValueValid reaches only the value check; the id is always required and must
            // be 1 to 255.
            return this.IsPrivacyKeyIDValid(id) && this.IsPrivacyKeyAliasValid(alias) && this.IsPrivacyKeyValueValid(value, isBlankValueValid);
        }

        public bool IsPrivacyKeyIDValid(int? privacyKeyID)
        {
            // A null id fails; valid ids run from 1 to 255 inclusive.
            if (privacyKeyID == null
                || privacyKeyID <= KeyCommonUtility.ZERO
                || privacyKeyID > KeyCommonUtility.MAXPRIVACYKEYID)
            {
                return false;
            }

            return true;
        }

        public bool IsPrivacyKeyValueValid(string privacyKeyValue, bool isBlankValueValid = false)
        {
            // Null, blank and the placeholder '∅' all count as an absent value, and the caller
            // decides through isBlankValueValid whether that is acceptable.
            if (string.IsNullOrWhiteSpace(privacyKeyValue) || privacyKeyValue.Equals("∅"))
            {
                return isBlankValueValid;
            }

            long result = 0;
            try
            {
                // Parsing works as in the OTAP check: surrounding white space is tolerated here,
                // and overflow past 16 hex digits is caught and fails.
                result = Int64.Parse(privacyKeyValue, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo);
            }
            catch (Exception)
            {
                return false;
            }

            // Zero in any spelling is rejected before the pattern check.
            if (result == 0)
            {
                return false;
            }

            // Ten F digits in any case are always rejected here, with no flag to accept them as
            // OTAP values have. UpdatePrivacyKeys writes this string when a key has no value, so
            // such a record reloads with a null value.
            if (privacyKeyValue.Trim().Equals("FFFFFFFFFF", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // The pattern allows 1 to 10 hex digits and is tested on the untrimmed string, so
            // surrounding spaces fail here even though the parse accepted them.
            var reg = new System.Text.RegularExpressions.Regex(KeyCommonUtility.REG_PRIVACY_KEY_VALUE);

            return reg.IsMatch(privacyKeyValue);
        }

        public bool IsPrivacyKeyAliasValid(string keyAlias)
        {
            return this.IsKeyAliasValid(keyAlias);
        }

        //Method for Validation of RAS Key
        public bool IsRASKeyValid(string alias, string value, bool rasDisabled=false)
        {
            // The alias only needs to be non-blank; rasDisabled relaxes the value check alone.
            return this.IsRASKeyAliasValid(alias) && this.IsRASKeyValueValid(value, rasDisabled);
        }

        //Method for RAS Key Value validation
        public bool IsRASKeyValueValid(string rasKeyValue, bool rasDisabled = false)
        {
            // With RAS disabled, a null or empty value passes. A value of white space only is not
            // caught here; it falls through to the next check, which rejects it even when RAS is
            // disabled.
            if(rasDisabled && string.IsNullOrEmpty(rasKeyValue))
            {
                return true;
            }
            if (string.IsNullOrWhiteSpace(rasKeyValue))
            {
                return false;
            }
            // The placeholder is accepted only when RAS is disabled; otherwise its single
            // character fails the minimum length below.
            if (rasDisabled && rasKeyValue.Equals("∅"))
            {
                return true;
            }
            // Length is measured after trimming, but the regex sees the untrimmed string, so
            // padding never helps. ' abc12 ' is 5 characters once trimmed and fails here. '
            // abcdef  ' passes both length checks but then fails the pattern, which does not allow
            // spaces.
            if (rasKeyValue.Trim().Length < MINCHARRASKEYVALUE)
            {
                return false;
            }
            if (rasKeyValue.Trim().Length > MAXCHARRASKEYVALUE)
            {
                return false;
            }
            // Allowed characters are letters, digits and $ # _ -, between 6 and 24 of them:
            // 'Ras_Key#1' passes and 'Ras Key 1' fails on its spaces.
            var reg = new System.Text.RegularExpressions.Regex(KeyCommonUtility.REG_RAS_KEY_VALUE);

            return reg.IsMatch(rasKeyValue);
        }

        //Method for RAS Key Alias Validation
        public bool IsRASKeyAliasValid(string keyAlias)
        {
            return this.IsKeyAliasValid(keyAlias);
        }

        public bool IsSymmetricKeyValid(int? id, string alias, string value)
        {
            // All three checks must pass; unlike privacy keys there is no option to accept a blank
            // value.
            return this.IsSymmetricKeyIDValid(id) && this.IsSymmetricKeyAliasValid(alias) && this.IsSymmetricKeyValueValid(value);
        }

        public bool IsSymmetricKeyIDValid(int? symmetricKeyID)
        {
            // A null id fails; valid ids run from 1 to 255 inclusive, the same range as privacy
            // ids.
            if (symmetricKeyID == null
                || symmetricKeyID <= KeyCommonUtility.ZERO
                || symmetricKeyID > KeyCommonUtility.MAXSYMMETRICKEYID)
            {
                return false;
            }

            return true;
        }

        public bool IsSymmetricKeyAliasValid(string keyAlias)
        {
            return this.IsKeyAliasValid(keyAlias);
        }

        public bool IsSymmetricKeyValueValid(string symmetricKeyValue)
        {
            // Blank values and the placeholder are invalid outright for symmetric keys.
            if (string.IsNullOrWhiteSpace(symmetricKeyValue) || symmetricKeyValue.Equals("∅"))
            {
                return false;
            }

            // Trimming comes before every later check, so ' 1F ' is judged as '1F' and passes.
            symmetricKeyValue = symmetricKeyValue.Trim();

            // Removing every '0' leaves an empty string only for an all-zero value, so '0000'
            // fails while '0010' passes. The value is not parsed as a number because 64 hex digits
            // would overflow a long.
            if (string.IsNullOrEmpty(
                                    symmetricKeyValue.Replace("0", "")
                                    )
                )
            {
                return false;
            }  

            // Only the exact 64-digit run of F is rejected, in any case; a shorter run such as
            // 'FFFF' still passes. UpdateSymmetricKeys writes this string for keys without a
            // value, so such records reload as null.
            if (symmetricKeyValue.Equals("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }


            // Accepts 1 to 64 hex digits. The value is already trimmed, so unlike the other value
            // checks, surrounding spaces cannot cause a failure here.
            var reg = new System.Text.RegularExpressions.Regex(KeyCommonUtility.REG_SYMMETRIC_KEY_VALUE);

            return reg.IsMatch(symmetricKeyValue);
        }

        public bool IsPreSharedKeyValid(string alias, string value)
        {
            // The alias must be non-blank and at most 16 ASCII bytes; the value must be exactly 32
            // hex digits that are not all F or all zero.
            return this.IsPreSharedKeyAliasValid(alias) && this.IsPreSharedKeyValueValid(value);
        }

        public bool IsPreSharedKeyValueValid(string psKeyValue)
        {
            if (string.IsNullOrWhiteSpace(psKeyValue))
            {
                return false;
            }

            // The trimmed copy is used only to spot the two rejected values. The pattern below
            // runs on the original string, so a value with surrounding spaces still fails there.
            var trimmedValue = psKeyValue.Trim();

            // Rejects both the all-F and the all-zero 32-digit values; the zero comparison needs
            // no case handling because digits have no case.
            if (trimmedValue.ToUpperInvariant().Equals("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF") || trimmedValue.Equals("00000000000000000000000000000000"))
            {
                return false;
            }

            // The value must be exactly 32 hex digits, so a 32-digit mix of letters and digits
            // passes, while 31 or 33 digits fail.
            var reg = new System.Text.RegularExpressions.Regex(KeyCommonUtility.REG_PreShared_KEY_VALUE);

            return reg.IsMatch(psKeyValue);
        }

        public bool IsPreSharedKeyAliasValid(string keyAlias)
        {
            // The emptiness check runs first, so a null alias never reaches Trim. The trimmed
            // alias must then encode to at most 16 ASCII bytes, one byte per character for plain
            // ASCII text: 'Alias0123456789A' (16 characters) passes and 'Alias0123456789AB' (17)
            // fails.
            return this.IsPreSharedKeyAliasNotEmpty(keyAlias) && !(Encoding.ASCII.GetByteCount(keyAlias.Trim()) > MAXBYTESPreSharedKEYALIAS);
        }

        public bool IsPreSharedKeyAliasNotEmpty(string keyAlias)
        {
            return this.IsKeyAliasValid(keyAlias);
        }

        /// <summary>
        /// The one alias rule shared by every key type: null, empty or white-space-only fails, with
        /// no length or character limit of its own.
        /// </summary>
        private bool IsKeyAliasValid(string keyAlias)
        {
            return !string.IsNullOrWhiteSpace(keyAlias);
        }

        #endregion

        #region Database Key Update methods

        /// <summary>
        /// Writes source back into the stored tree in place, and does nothing when the
        /// configuration or its root node is missing. keepEmptyOtap changes only what is written
        /// for OTAP keys without a value.
        /// </summary>
        public void Update(PCRKeyData source, Configuration configuration, bool keepEmptyOtap = false)
        {
            if (configuration != null && configuration.DBNode != null)
            {
                // The three sections are independent, but MNIS privacy and symmetric records take
                // their values from the same source lists as the primary ones. A key id present in
                // both sections therefore gets the same alias and value in each.
                this.UpdateSecurity(source, configuration, keepEmptyOtap);
                this.UpdateMnisSecurity(source, configuration);
                this.UpdateDmr3Secruity(source, configuration);
            }
        }

        /// <summary>
        /// Updates the sync-record form of the same keys; every sync record that carries a key-set
        /// entry is updated, not just the first.
        /// </summary>
        public void Update(PCRKeyData source, ConfigurationExtention target)
        {
            if (target != null && target.SyncRecords != null && target.SyncRecords.Any())
            {
                foreach (var record in target.SyncRecords)
                {
                    if (record.Value != null && record.Value.BLLSyncData != null && record.Value.BLLSyncData.ContainsKey(SyncDataTypes.PCRKeySets))
                    {
                        // The entry is a list of key sets; UpdateSyncRecords routes each one by
                        // its FieldID.
                        var keyEmbeddedSets = record.Value.BLLSyncData[SyncDataTypes.PCRKeySets];
                        this.UpdateSyncRecords(source, keyEmbeddedSets);
                    }
                }
            }
        }

        private void UpdateSecurity(PCRKeyData source, Configuration configuration, bool keepEmptyOtap = false)
        {
            // The root must have at least one child, since ChildNodesList[0] is indexed without a
            // check. Among that child's children, the first one named Security is used and any
            // later ones with the same name are ignored.
            var security = configuration.DBNode.ChildNodesList[0].ChildNodesList.FirstOrDefault(d => d.Name.Equals("Security"));
            if (security != null && security.ChildNodesList.Any())
            {
                // Only the section's first child holds key sets; key sets whose names are not in
                // the switch are left unchanged.
                foreach (var keySet in security.ChildNodesList[0].ChildNodesList)
                {
                    switch (keySet.Name)
                    {
                        case "OTAPAuthenticationKey":
                            this.UpdateOTAPKeys(source, keySet, keepEmptyOtap);
                            break;
                        case "EnhancedPrivacyKeys":
                            this.UpdatePrivacyKeys(source, keySet);
                            break;
                        case "RASKeys":
                            this.UpdateRASKeys(source, keySet);
                            break;
                        case "AESKeys":
                            this.UpdateSymmetricKeys(source, keySet);
                            break;
                        case "PreSharedKeys":
                            this.UpdatePreSharedKeys(source, keySet);
                            break;
                    }
                }
            }
        }

        private void UpdateMnisSecurity(PCRKeyData source, Configuration configuration)
        {
            // Same layout as UpdateSecurity, under the section named MNISSecurity.
            var security = configuration.DBNode.ChildNodesList[0].ChildNodesList.FirstOrDefault(d => d.Name.Equals("MNISSecurity"));
            if (security != null && security.ChildNodesList.Any())
            {
                foreach (var keySet in security.ChildNodesList[0].ChildNodesList)
                {
                    switch (keySet.Name)
                    {
                        case "MNISEnhancedPrivacyKeys":
                            this.UpdateMNISPrivacyKeys(source, keySet);
                            break;
                        case "MNISSymmetricKeys":
                            this.UpdateMNISSymmetricKeys(source, keySet);
                            break;
                    }
                }
            }
        }

        private void UpdateDmr3Secruity(PCRKeyData source, Configuration configuration)
        {
            // Same layout again, under DMR3Security, where only the DMR3PreSharedKeys set is
            // written.
            var security = configuration.DBNode.ChildNodesList[0].ChildNodesList.FirstOrDefault(d => d.Name.Equals("DMR3Security"));
            if (security != null && security.ChildNodesList.Any())
            {
                foreach (var keySet in security.ChildNodesList[0].ChildNodesList)
                {
                    if (keySet.Name == "DMR3PreSharedKeys")
                    {
                        this.UpdateDMR3PreSharedKeys(source, keySet);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first child with a matching name. If that child is not a DBField, the method
        /// returns 0 even when a later child would match. Convert.ToInt32 turns a null value into 0
        /// and throws FormatException on non-numeric text, and nothing in this class catches it.
        /// </summary>
        private int GetDbNodeIntValue(DBNode keyRecord, string fieldName)
        {
            var field = keyRecord.ChildNodesList.FirstOrDefault(f => f.Name.Equals(fieldName)) as DBField;
            if (field != null)
            {
                return Convert.ToInt32(field.Value, NumberFormatInfo.InvariantInfo);
            }

            // 0 marks a missing id; the Update methods skip such records and the Merge methods
            // drop them because 0 fails every id check.
            return 0;
        }

        /// <summary>
        /// A missing field reads as an empty string; a present field returns its Value unchanged.
        /// </summary>
        private string GetDbNodeStrValue(DBNode keyRecord, string fieldName)
        {
            var field = keyRecord.ChildNodesList.FirstOrDefault(f => f.Name.Equals(fieldName)) as DBField;
            if (field != null)
            {
                return field.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Replaces rather than edits. The first child with the name, of any node type, is removed
        /// and a new DBField is appended, so the field moves to the end of ChildNodesList and is
        /// created if it was absent. Only one match is removed, so a record with two same-named
        /// children keeps the second.
        /// </summary>
        private void UpdateDbNodeValue(DBNode keyRecord, string fieldName, string value)
        {
            var field = keyRecord.ChildNodesList.FirstOrDefault(f => f.Name.Equals(fieldName));
            if (field != null)
            {
                keyRecord.ChildNodesList.Remove(field);
            }

            keyRecord.ChildNodesList.Add(new DBField {
                Name = fieldName,
                Value = value
            });
        }

        private void UpdateOTAPKeys(PCRKeyData source, DBNode keySet, bool keepEmptyOtap = false)
        {
            // Indexing by id makes each record lookup constant time. If source holds two keys with
            // the same id, the later one wins.
            var dictionary = new Dictionary<int, MatrixOTAPKey>();
            foreach (var key in source.OTAPKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                // Records whose id is missing, 0 or absent from source are left untouched, so keys
                // missing from source are never removed from the tree.
                int id = this.GetDbNodeIntValue(keyRecord, "OC_OTAPAUTHKEYID");
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    // The alias is copied as it is, including null.
                    this.UpdateDbNodeValue(keyRecord, "OC_OTAPCTMKYALS", dictionary[id].Alias);
                    if (dictionary[id].Value.HasValue)
                    {
                        // {0:X} writes upper-case hex without padding, so a value loaded from
                        // '00A1B2C3D4' as 0xA1B2C3D4 is written back as 'A1B2C3D4'.
                        this.UpdateDbNodeValue(keyRecord, "OC_OTAPCTMKEY", string.Format(CultureInfo.InvariantCulture, "{0:X}", dictionary[id].Value.Value));
                    }
                    else
                    {
                        // A key without a value gets ten zero digits when keepEmptyOtap is set and
                        // ten F digits otherwise. On reload the zero string becomes null, because
                        // zero is rejected. The F string also becomes null unless LoadData is
                        // called with shouldPackMaxOTAP.
                        if (keepEmptyOtap)
                        {
                            this.UpdateDbNodeValue(keyRecord, "OC_OTAPCTMKEY", "0000000000");
                        }
                        else
                        {
                            this.UpdateDbNodeValue(keyRecord, "OC_OTAPCTMKEY", "FFFFFFFFFF");
                        }
                    }
                }
            }
        }

        private void UpdatePreSharedKeys(PCRKeyData source, DBNode keySet)
        {
            // Records are matched by alias, so the alias itself is never rewritten; only the data
            // field changes.
            var dictionary = new Dictionary<string, MatrixPreSharedKey>();
            foreach (var key in source.PreSharedKeys)
            {
                dictionary[key.Alias] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                string preSharedkeyAlias = this.GetDbNodeStrValue(keyRecord, "PSKDATA_PSKID");
                if (!string.IsNullOrEmpty(preSharedkeyAlias) && dictionary.ContainsKey(preSharedkeyAlias))
                {
                    // The value is written as stored in source, without re-validation; an absent
                    // value becomes an empty string rather than an F pattern.
                    if (!string.IsNullOrEmpty(dictionary[preSharedkeyAlias].Value))
                    {
                        this.UpdateDbNodeValue(keyRecord, "PSKDATA_PSKDATA", dictionary[preSharedkeyAlias].Value);
                    }
                    else
                    {
                        this.UpdateDbNodeValue(keyRecord, "PSKDATA_PSKDATA", string.Empty);
                    }
                }
            }
        }

        private void UpdatePrivacyKeys(PCRKeyData source, DBNode keySet)
        {
            // Same id-matching scheme as OTAP keys, keyed on the ENHPRI_PKEYID field.
            var dictionary = new Dictionary<int, MatrixPrivacyKey>();
            foreach (var key in source.PrivacyKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "ENHPRI_PKEYID");
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateDbNodeValue(keyRecord, "ENHPRI_PKEYALIAS", dictionary[id].Alias);
                    // Values are written as unpadded upper-case hex; an absent value is always
                    // written as ten F digits, which IsPrivacyKeyValueValid rejects, so it reloads
                    // as null.
                    if (dictionary[id].Value.HasValue)
                    {
                        this.UpdateDbNodeValue(keyRecord, "ENHPRI_PKEY", string.Format(CultureInfo.InvariantCulture, "{0:X}", dictionary[id].Value.Value));
                    }
                    else
                    {
                        this.UpdateDbNodeValue(keyRecord, "ENHPRI_PKEY", "FFFFFFFFFF");
                    }
                }
            }
        }

        private void UpdateRASKeys(PCRKeyData source, DBNode keySet)
        {
            // RAS keys are matched by alias like pre-shared keys. The value is copied without
            // re-validation, and an absent one is written as an empty string.
            var dictionary = new Dictionary<string, MatrixRASKey>();
            foreach (var key in source.RASKeys)
            {
                dictionary[key.Alias] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                string rasKeyAlias = this.GetDbNodeStrValue(keyRecord, "RASDATA_RASALIAS");
                if (!string.IsNullOrEmpty(rasKeyAlias) && dictionary.ContainsKey(rasKeyAlias))
                {
                    if (!string.IsNullOrEmpty(dictionary[rasKeyAlias].Value))
                    {
                        this.UpdateDbNodeValue(keyRecord, "RASDATA_RASKEY", dictionary[rasKeyAlias].Value);
                    }
                    else
                    {
                        this.UpdateDbNodeValue(keyRecord, "RASDATA_RASKEY", string.Empty);
                    }
                }
            }
        }

        private void UpdateSymmetricKeys(PCRKeyData source, DBNode keySet)
        {
            // Symmetric values are already hex strings, so they are copied as text rather than
            // formatted.
            var dictionary = new Dictionary<int, MatrixSymmetricKey>();
            foreach (var key in source.SymmetricKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "AESPRI_PKEYID");
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateDbNodeValue(keyRecord, "AESPRI_PKEYALIAS", dictionary[id].Alias);
                    if (!string.IsNullOrEmpty(dictionary[id].Value))
                    {
                        this.UpdateDbNodeValue(keyRecord, "AESPRI_PKEY", dictionary[id].Value);
                    }
                    else
                    {
                        // An absent value becomes 64 F digits, which IsSymmetricKeyValueValid
                        // rejects, so the record reloads as null.
                        this.UpdateDbNodeValue(keyRecord, "AESPRI_PKEY", "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
                    }
                }
            }
        }

        private void UpdateMNISPrivacyKeys(PCRKeyData source, DBNode keySet)
        {
            // Reads the same PrivacyKeys list as UpdatePrivacyKeys, but matches on the MNIS id
            // field and writes the MNIS columns.
            var dictionary = new Dictionary<int, MatrixPrivacyKey>();
            foreach (var key in source.PrivacyKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "MNISENHPRI_PKEYID");
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateDbNodeValue(keyRecord, "MNISENHPRI_PKEYALIAS", dictionary[id].Alias);
                    if (dictionary[id].Value.HasValue)
                    {
                        this.UpdateDbNodeValue(keyRecord, "MNISENHPRI_PKEY", string.Format(CultureInfo.InvariantCulture, "{0:X}", dictionary[id].Value.Value));
                    }
                    else
                    {
                        this.UpdateDbNodeValue(keyRecord, "MNISENHPRI_PKEY", "FFFFFFFFFF");
                    }
                }
            }
        }

        private void UpdateMNISSymmetricKeys(PCRKeyData source, DBNode keySet)
        {
            // Reads the same SymmetricKeys list as UpdateSymmetricKeys, but matches on the MNIS id
            // field and writes the MNIS columns with the same 64-F default.
            var dictionary = new Dictionary<int, MatrixSymmetricKey>();
            foreach (var key in source.SymmetricKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "MNISSYM_PKEYID");
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateDbNodeValue(keyRecord, "MNISSYM_PKEYALIAS", dictionary[id].Alias);
                    if (!string.IsNullOrEmpty(dictionary[id].Value))
                    {
                        this.UpdateDbNodeValue(keyRecord, "MNISSYM_PKEY", dictionary[id].Value);
                    }
                    else
                    {
                        this.UpdateDbNodeValue(keyRecord, "MNISSYM_PKEY", "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
                    }
                }
            }
        }

        private void UpdateDMR3PreSharedKeys(PCRKeyData source, DBNode keySet)
        {
            // Uses the same PreSharedKeys list as UpdatePreSharedKeys, matched on the DMR3 alias
            // field.
            var dictionary = new Dictionary<string, MatrixPreSharedKey>();
            foreach (var key in source.PreSharedKeys)
            {
                dictionary[key.Alias] = key;
            }

            foreach (var keyRecord in keySet.ChildNodesList)
            {
                string preSharedkeyAlias = this.GetDbNodeStrValue(keyRecord, "DMR3PSKDATA_PSKID");
                if (!string.IsNullOrEmpty(preSharedkeyAlias) && dictionary.ContainsKey(preSharedkeyAlias))
                {
                    if (!string.IsNullOrEmpty(dictionary[preSharedkeyAlias].Value))
                    {
                        this.UpdateDbNodeValue(keyRecord, "DMR3PSKDATA_PSKDATA", dictionary[preSharedkeyAlias].Value);
                    }
                    else
                    {
                        this.UpdateDbNodeValue(keyRecord, "DMR3PSKDATA_PSKDATA", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Each item is one key set whose FieldValue is expected to be a list of key records. The
        /// MNIS variants and both pre-shared set ids reuse one sync method each, because sync
        /// records use the same Id, Alias and Value column names in every set. Unknown FieldIDs are
        /// ignored.
        /// </summary>
        private void UpdateSyncRecords(PCRKeyData source, List<SyncData_FieldItem> records)
        {
            foreach (SyncData_FieldItem item in records)
            {
                var keyRecords = item.FieldValue as List<SyncData_FieldItem>;

                switch (item.FieldID)
                {
                    case "MatrixOTAPKey":
                        this.SyncOTAPKeys(source, keyRecords);
                        break;
                    case "MatrixPrivacyKeys":
                    case "MNISMatrixPrivacyKeys":
                        this.SyncPrivacyKeys(source, keyRecords);
                        break;
                    case "MatrixRASKeys":
                        this.SyncRASKeys(source, keyRecords);
                        break;
                    case "MatrixSymmetricKeys":
                    case "MNISMatrixSymmetricKeys":
                        this.SyncSymmetricKeys(source, keyRecords);
                        break;
                    case "MatrixPreSharedKey":
                        this.SyncPreSharedKeys(source, keyRecords);
                        break;
                    case "DMR3MatrixPreSharedKey":
                        this.SyncPreSharedKeys(source, keyRecords);
                        break;
                }
            }
        }

        /// <summary>
        /// Looks in the record's own column list for Id. Convert.ToInt32 on an object accepts a
        /// boxed number or numeric text and returns 0 for null; a missing column also gives 0.
        /// </summary>
        private int GetSyncRecordKeyId(SyncData_FieldItem keyRecord)
        {
            var field = (keyRecord.FieldValue as List<SyncData_FieldItem>).FirstOrDefault(f => f.FieldID.Equals("Id"));
            if (field != null)
            {
                return Convert.ToInt32(field.FieldValue, NumberFormatInfo.InvariantInfo);
            }

            return 0;
        }

        /// <summary>
        /// A missing Alias column reads as empty, which the alias-matched sync methods treat as no
        /// match; the cast expects the stored value to be a string.
        /// </summary>
        private string GetSyncRecordKeyAlias(SyncData_FieldItem keyRecord)
        {
            var field = (keyRecord.FieldValue as List<SyncData_FieldItem>).FirstOrDefault(f => f.FieldID.Equals("Alias"));
            if (field != null)
            {
                return (string)field.FieldValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the alias in place. Unlike UpdateDbNodeValue, no column is added, so the record
        /// must already contain an Alias column.
        /// </summary>
        private void UpdateSyncRecordKeyAlias(SyncData_FieldItem keyRecord, string alias)
        {
            var field = (keyRecord.FieldValue as List<SyncData_FieldItem>).FirstOrDefault(f => f.FieldID.Equals("Alias"));
            field.FieldValue = alias;
        }

        /// <summary>
        /// Sets the value in place; the record must already contain a Value column.
        /// </summary>
        private void UpdateSyncRecordKeyValue(SyncData_FieldItem keyRecord, string value)
        {
            var field = (keyRecord.FieldValue as List<SyncData_FieldItem>).FirstOrDefault(f => f.FieldID.Equals("Value"));
            field.FieldValue = value;
        }

        /// <summary>
        /// Writes OTAP values in the same unpadded hex form as UpdateOTAPKeys but has no
        /// keepEmptyOtap choice: a key with no value always gets ten F digits.
        /// </summary>
        private void SyncOTAPKeys(PCRKeyData source, List<SyncData_FieldItem> keyRecords)
        {
            var dictionary = new Dictionary<int, MatrixOTAPKey>();
            foreach (var key in source.OTAPKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keyRecords)
            {
                // Records with id 0 or an id not in source stay unchanged.
                int id = this.GetSyncRecordKeyId(keyRecord);
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateSyncRecordKeyAlias(keyRecord, dictionary[id].Alias);
                    if (dictionary[id].Value.HasValue)
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, string.Format(CultureInfo.InvariantCulture, "{0:X}", dictionary[id].Value.Value));
                    }
                    else
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, "FFFFFFFFFF");
                    }
                }
            }
        }

        /// <summary>
        /// Serves both the primary and the MNIS privacy sets from the one PrivacyKeys list, so both
        /// sets receive identical alias and value for a shared id.
        /// </summary>
        private void SyncPrivacyKeys(PCRKeyData source, List<SyncData_FieldItem> keyRecords)
        {
            var dictionary = new Dictionary<int, MatrixPrivacyKey>();
            foreach (var key in source.PrivacyKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keyRecords)
            {
                int id = this.GetSyncRecordKeyId(keyRecord);
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateSyncRecordKeyAlias(keyRecord, dictionary[id].Alias);
                    if (dictionary[id].Value.HasValue)
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, string.Format(CultureInfo.InvariantCulture, "{0:X}", dictionary[id].Value.Value));
                    }
                    else
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, "FFFFFFFFFF");
                    }
                }
            }
        }

        /// <summary>
        /// Matched by alias, so only the value is replaced: with the source value as stored, or an
        /// empty string when source has none.
        /// </summary>
        private void SyncRASKeys(PCRKeyData source, List<SyncData_FieldItem> keyRecords)
        {
            var dictionary = new Dictionary<string, MatrixRASKey>();
            foreach (var key in source.RASKeys)
            {
                dictionary[key.Alias] = key;
            }

            foreach (var keyRecord in keyRecords)
            {
                string rasKeyAlias = this.GetSyncRecordKeyAlias(keyRecord);
                if (!string.IsNullOrEmpty(rasKeyAlias) && dictionary.ContainsKey(rasKeyAlias))
                {
                    if (!string.IsNullOrEmpty(dictionary[rasKeyAlias].Value))
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, dictionary[rasKeyAlias].Value);
                    }
                    else
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Serves both pre-shared sets with the same alias-matched logic; the value is copied as
        /// stored in source, without validation.
        /// </summary>
        private void SyncPreSharedKeys(PCRKeyData source, List<SyncData_FieldItem> keyRecords)
        {
            var dictionary = new Dictionary<string, MatrixPreSharedKey>();
            foreach (var key in source.PreSharedKeys)
            {
                dictionary[key.Alias] = key;
            }

            foreach (var keyRecord in keyRecords)
            {
                string preSharedkeyAlias = this.GetSyncRecordKeyAlias(keyRecord);
                if (!string.IsNullOrEmpty(preSharedkeyAlias) && dictionary.ContainsKey(preSharedkeyAlias))
                {
                    if (!string.IsNullOrEmpty(dictionary[preSharedkeyAlias].Value))
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, dictionary[preSharedkeyAlias].Value);
                    }
                    else
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Serves both symmetric sets; hex text is copied directly and a missing value becomes the
        /// 64-digit F string, as in UpdateSymmetricKeys.
        /// </summary>
        private void SyncSymmetricKeys(PCRKeyData source, List<SyncData_FieldItem> keyRecords)
        {
            var dictionary = new Dictionary<int, MatrixSymmetricKey>();
            foreach (var key in source.SymmetricKeys)
            {
                dictionary[key.Id] = key;
            }

            foreach (var keyRecord in keyRecords)
            {
                int id = this.GetSyncRecordKeyId(keyRecord);
                if (id != 0 && dictionary.ContainsKey(id))
                {
                    this.UpdateSyncRecordKeyAlias(keyRecord, dictionary[id].Alias);
                    if (!string.IsNullOrEmpty(dictionary[id].Value))
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, dictionary[id].Value);
                    }
                    else
                    {
                        this.UpdateSyncRecordKeyValue(keyRecord, "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
                    }
                }
            }
        }

        #endregion

        #region Database Key Load methods

        /// <summary>
        /// Always returns a new object, which is empty when the configuration or its root node is
        /// missing. Sections are read in a fixed order, Security then MNISSecurity then
        /// DMR3Security, each appending to the shared lists. So MNIS privacy and symmetric keys
        /// follow the primary ones, and when an id occurs in both, the Update methods' dictionaries
        /// keep the later MNIS entry.
        /// </summary>
        public PCRKeyData LoadData(Configuration configuration, bool shouldPackMaxOTAP)
        {
            var data = new PCRKeyData();
            if (configuration != null && configuration.DBNode != null)
            {
                this.LoadDataSecurity(configuration, data, shouldPackMaxOTAP);
                this.LoadDataMnisSecurity(configuration, data);
                this.LoadDataDmr3Security(configuration, data);
            }

            return data;
        }

        public PCRKeyData LoadDataFromSyncRecords(ConfigurationExtention cfgExt, bool areDefaultKeyValues = false)
        {
            // areDefaultKeyValues goes to the PCRKeyData constructor, and MergeData reads
            // AreDefaultKeyValues back from the object to decide whether stored values are
            // replaced by the placeholder.
            var data = new PCRKeyData(areDefaultKeyValues);
            if (cfgExt != null && cfgExt.SyncRecords != null && cfgExt.SyncRecords.Any())
            {
                foreach (var record in cfgExt.SyncRecords)
                {
                    if (record.Value != null && record.Value.BLLSyncData != null && record.Value.BLLSyncData.ContainsKey(SyncDataTypes.PCRKeySets))
                    {
                        // Every key set of every qualifying sync record is merged into the one
                        // result, so keys from several records accumulate and may repeat.
                        foreach (var keyEmbeddedSet in record.Value.BLLSyncData[SyncDataTypes.PCRKeySets])
                        {
                            this.MergeData(keyEmbeddedSet, data);
                        }
                    }
                }
            }

            return data;
        }

        private void LoadDataSecurity(Configuration configuration, PCRKeyData data, bool shouldPackMaxOTAP = false)
        {
            // Same lookup as UpdateSecurity: the root's first child must exist, and only the first
            // Security section and its first child are read.
            var security = configuration.DBNode.ChildNodesList[0].ChildNodesList.FirstOrDefault(d => d.Name.Equals("Security"));
            if (security != null && security.ChildNodesList.Any())
            {
                foreach (var keySet in security.ChildNodesList[0].ChildNodesList)
                {
                    switch (keySet.Name)
                    {
                        case "OTAPAuthenticationKey":
                            // shouldPackMaxOTAP reaches only the OTAP merge, where it decides
                            // whether a stored value of ten F digits loads as a number or as null.
                            this.MergeOTAPKeys(keySet, data.OTAPKeys, shouldPackMaxOTAP);
                            break;
                        case "EnhancedPrivacyKeys":
                            this.MergePrivacyKeys(keySet, data.PrivacyKeys);
                            break;
                        case "RASKeys":
                            this.MergeRASKeys(keySet, data.RASKeys);
                            break;
                        case "AESKeys":
                            this.MergeSymmetricKeys(keySet, data.SymmetricKeys);
                            break;
                        case "PreSharedKeys":
                            this.MergePreSharedKeys(keySet, data.PreSharedKeys);
                            break;
                    }
                }
            }
        }

        private void LoadDataMnisSecurity(Configuration configuration, PCRKeyData data)
        {
            // MNIS keys are appended to the same privacy and symmetric lists that LoadDataSecurity
            // has already filled.
            var security = configuration.DBNode.ChildNodesList[0].ChildNodesList.FirstOrDefault(d => d.Name.Equals("MNISSecurity"));
            if (security != null && security.ChildNodesList.Any())
            {
                foreach (var keySet in security.ChildNodesList[0].ChildNodesList)
                {
                    switch (keySet.Name)
                    {
                        case "MNISEnhancedPrivacyKeys":
                            this.MergeMNISPrivacyKeys(keySet, data.PrivacyKeys);
                            break;
                        case "MNISSymmetricKeys":
                            this.MergeMNISSymmetricKeys(keySet, data.SymmetricKeys);
                            break;
                    }
                }
            }
        }

        private void LoadDataDmr3Security(Configuration configuration, PCRKeyData data)
        {
            // Only the DMR3PreSharedKeys set is read from this section, appended to the shared
            // PreSharedKeys list.
            var security = configuration.DBNode.ChildNodesList[0].ChildNodesList.FirstOrDefault(d => d.Name.Equals("DMR3Security"));
            if (security != null && security.ChildNodesList.Any())
            {
                foreach (var keySet in security.ChildNodesList[0].ChildNodesList)
                {
                    if (keySet.Name == "DMR3PreSharedKeys")
                    {
                        this.MergeDMR3PreSharedKeys(keySet, data.PreSharedKeys);
                    }
                }
            }
        }

        /// <summary>
        /// Reads id, alias and value from each record; a missing id reads as 0, and
        /// MergeMatrixOTAPKey then drops the key because 0 fails the id check.
        /// </summary>
        private void MergeOTAPKeys(DBNode keySet, List<MatrixOTAPKey> keys, bool shouldPackMaxOTAP)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "OC_OTAPAUTHKEYID");
                string alias = this.GetDbNodeStrValue(keyRecord, "OC_OTAPCTMKYALS");
                string value = this.GetDbNodeStrValue(keyRecord, "OC_OTAPCTMKEY");
                this.MergeMatrixOTAPKey(keys, id, alias, value, shouldPackMaxOTAP);
            }
        }

        /// <summary>
        /// Each record becomes a key only if its id ends up between 1 and 255; invalid values are
        /// kept as null rather than dropping the key.
        /// </summary>
        private void MergePrivacyKeys(DBNode keySet, List<MatrixPrivacyKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "ENHPRI_PKEYID");
                string alias = this.GetDbNodeStrValue(keyRecord, "ENHPRI_PKEYALIAS");
                string value = this.GetDbNodeStrValue(keyRecord, "ENHPRI_PKEY");
                this.MergeMatrixPrivacyKey(keys, id, alias, value);
            }
        }

        /// <summary>
        /// RAS records have no id, so a record is kept whenever its alias is non-blank.
        /// </summary>
        private void MergeRASKeys(DBNode keySet, List<MatrixRASKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                string alias = this.GetDbNodeStrValue(keyRecord, "RASDATA_RASALIAS");
                string value = this.GetDbNodeStrValue(keyRecord, "RASDATA_RASKEY");
                this.MergeMatrixRASKey(keys, alias, value);
            }
        }

        /// <summary>
        /// Pre-shared records are kept whenever the alias is non-empty; the value is not validated.
        /// </summary>
        private void MergePreSharedKeys(DBNode keySet, List<MatrixPreSharedKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                string alias = this.GetDbNodeStrValue(keyRecord, "PSKDATA_PSKID");
                string value = this.GetDbNodeStrValue(keyRecord, "PSKDATA_PSKDATA");
                this.MergeMatrixPreSharedKey(keys, alias, value);
            }
        }

        /// <summary>
        /// Symmetric values are kept as trimmed, upper-case hex text rather than parsed into a
        /// number.
        /// </summary>
        private void MergeSymmetricKeys(DBNode keySet, List<MatrixSymmetricKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "AESPRI_PKEYID");
                string alias = this.GetDbNodeStrValue(keyRecord, "AESPRI_PKEYALIAS");
                string value = this.GetDbNodeStrValue(keyRecord, "AESPRI_PKEY");
                this.MergeMatrixSymmetricKey(keys, id, alias, value);
            }
        }

        /// <summary>
        /// Reads the MNIS privacy columns into the same list and with the same rules as
        /// MergePrivacyKeys.
        /// </summary>
        private void MergeMNISPrivacyKeys(DBNode keySet, List<MatrixPrivacyKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "MNISENHPRI_PKEYID");
                string alias = this.GetDbNodeStrValue(keyRecord, "MNISENHPRI_PKEYALIAS");
                string value = this.GetDbNodeStrValue(keyRecord, "MNISENHPRI_PKEY");
                this.MergeMatrixPrivacyKey(keys, id, alias, value);
            }
        }

        /// <summary>
        /// Reads the MNIS symmetric columns into the same list and with the same rules as
        /// MergeSymmetricKeys.
        /// </summary>
        private void MergeMNISSymmetricKeys(DBNode keySet, List<MatrixSymmetricKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                int id = this.GetDbNodeIntValue(keyRecord, "MNISSYM_PKEYID");
                string alias = this.GetDbNodeStrValue(keyRecord, "MNISSYM_PKEYALIAS");
                string value = this.GetDbNodeStrValue(keyRecord, "MNISSYM_PKEY");
                this.MergeMatrixSymmetricKey(keys, id, alias, value);
            }
        }

        /// <summary>
        /// Reads the DMR3 pre-shared columns into the same list and with the same rules as
        /// MergePreSharedKeys.
        /// </summary>
        private void MergeDMR3PreSharedKeys(DBNode keySet, List<MatrixPreSharedKey> keys)
        {
            foreach (var keyRecord in keySet.ChildNodesList)
            {
                string alias = this.GetDbNodeStrValue(keyRecord, "DMR3PSKDATA_PSKID");
                string value = this.GetDbNodeStrValue(keyRecord, "DMR3PSKDATA_PSKDATA");
                this.MergeMatrixPreSharedKey(keys, alias, value);
            }
        }

        /// <summary>
        /// Sync data nests three levels: a key set whose FieldValue is a list of records, and
        /// records whose FieldValue is a list of columns. An item at either level whose FieldValue
        /// is not such a list is skipped.
        /// </summary>
        private void MergeData(SyncData_FieldItem keyEmbeddedSet, PCRKeyData keyData)
        {
            var keyRecords = keyEmbeddedSet.FieldValue as List<SyncData_FieldItem>;
            if (keyRecords != null)
            {
                foreach (var keyRecord in keyRecords)
                {
                    var keyColumns = keyRecord.FieldValue as List<SyncData_FieldItem>;
                    if (keyColumns != null)
                    {
                        // Defaults for absent columns: id 0 makes the id-keyed merges drop the
                        // record and a null alias makes the alias-keyed merges drop it. An empty
                        // value becomes a null key value in every type except pre-shared, which
                        // keeps the empty string.
                        int id = 0;
                        string alias = null;
                        string value = string.Empty;
                        foreach (var keyColumn in keyColumns)
                        {
                            switch (keyColumn.FieldID)
                            {
                                case "Id":
                                    id = Convert.ToInt32(keyColumn.FieldValue, NumberFormatInfo.InvariantInfo);
                                    break;
                                case "Alias":
                                    alias = (string)keyColumn.FieldValue;
                                    break;
                                case "Value":
                                    // With default values requested, every stored value becomes
                                    // the placeholder '∅'. OTAP accepts it, but Convert.ToInt64
                                    // then fails, leaving null. The privacy, symmetric and RAS
                                    // checks reject it, also giving null. Pre-shared keeps the
                                    // string '∅'. A null stored value becomes empty.
                                    value = (keyData.AreDefaultKeyValues ? "∅" : ((string)keyColumn.FieldValue ?? string.Empty));
                                    break;
                            }
                        }

                        string keyEmbeddedSetFieldId = keyEmbeddedSet.FieldID;
                        this.MergeDataPerField(keyData, id, alias, value, keyEmbeddedSetFieldId);
                    }
                }
            }
        }

        private void MergeDataPerField(PCRKeyData keyData, int id, string alias, string value, string keyEmbeddedSetFieldId)
        {
            switch (keyEmbeddedSetFieldId)
            {
                // Routes by the key set's FieldID and ignores unknown ids. The OTAP merge runs
                // with shouldPackMaxOTAP at its default of false, so a sync value of ten F digits
                // loads as null.
                case "MatrixOTAPKey":
                    this.MergeMatrixOTAPKey(keyData.OTAPKeys, id, alias, value);
                    break;
                case "MatrixPrivacyKeys":
                case "MNISMatrixPrivacyKeys":
                    this.MergeMatrixPrivacyKey(keyData.PrivacyKeys, id, alias, value);
                    break;
                case "MatrixRASKeys":
                    this.MergeMatrixRASKey(keyData.RASKeys, alias, value);
                    break;
                case "MatrixSymmetricKeys":
                case "MNISMatrixSymmetricKeys":
                    this.MergeMatrixSymmetricKey(keyData.SymmetricKeys, id, alias, value);
                    break;
                case "MatrixPreSharedKey":
                    this.MergeMatrixPreSharedKey(keyData.PreSharedKeys, alias, value);
                    break;
                case "DMR3MatrixPreSharedKey":
                    this.MergeMatrixPreSharedKey(keyData.PreSharedKeys, alias, value);
                    break;
            }
        }

        /// <summary>
        /// value must not be null because it is trimmed before validation; GetDbNodeStrValue
        /// and MergeData pass empty instead of null.
        /// </summary>
        public void MergeMatrixOTAPKey(List<MatrixOTAPKey> keys, int id, string alias, string value, bool shouldPackMaxOTAP = false)
        {
            // A null list makes the call a no-op. The key is built first and kept only if its id
            // is 1 to 65535; a key whose value fails validation is still kept, with a null value.
            if (keys != null)
            {
                var key = new MatrixOTAPKey {
                    Id = id,
                    Alias = alias
                };

                // Normalizing first means the check and the conversion both see ' 00a1b2c3d4 ' as
                // '00A1B2C3D4', which passes the pattern and converts to 0xA1B2C3D4.
                var otap = value.Trim().ToUpperInvariant();
                if (!this.IsOTAPAuthorizationKeyValueValid(otap, shouldPackMaxOTAP))
                {
                    key.Value = null;
                }
                else
                {
                    try
                    {
                        key.Value = Convert.ToInt64(otap, 16);
                    }
                    catch
                    {
                        key.Value = null;
                    }
                }

                // The id here is a non-null int, so the null case that
                // IsOtapAuthenticationKeyIDValid allows never applies, and a 0 from a missing
                // field always drops the key.
                if (this.IsOtapAuthenticationKeyIDValid(key.Id))
                {
                    keys.Add(key);
                }
            }
        }

        public void MergeMatrixPrivacyKey(List<MatrixPrivacyKey> keys, int id, string alias, string value)
        {
            // Same build-then-filter steps as OTAP keys, with privacy rules: the value is trimmed
            // and upper-cased, and the key is dropped unless its id is 1 to 255.
            if (keys != null)
            {
                var key = new MatrixPrivacyKey {
                    Id = id,
                    Alias = alias
                };

                var normalizedValue = value.Trim().ToUpperInvariant();
                // isBlankValueValid keeps its default of false, so a blank or placeholder value
                // counts as invalid and is stored as null instead of being converted.
                if (!this.IsPrivacyKeyValueValid(normalizedValue))
                {
                    key.Value = null;
                }
                else
                {
                    try
                    {
                        key.Value = Convert.ToInt64(normalizedValue, 16);
                    }
                    catch
                    {
                        key.Value = null;
                    }
                }

                if (this.IsPrivacyKeyIDValid(key.Id))
                {
                    keys.Add(key);
                }
            }
        }

        public void MergeMatrixRASKey(List<MatrixRASKey> keys, string alias, string value)
        {
            // The value is validated as given, without trimming, and stored unchanged when it
            // passes. rasDisabled keeps its default of false, so an empty value becomes null. The
            // key is kept only when the alias is non-blank.
            if (keys != null)
            {
                var key = new MatrixRASKey {
                    Alias = alias
                };

                if (!this.IsRASKeyValueValid(value))
                {
                    key.Value = null;
                }
                else
                {
                    key.Value = value;
                }

                if (this.IsRASKeyAliasValid(key.Alias))
                {
                    keys.Add(key);
                }
            }
        }

        public void MergeMatrixSymmetricKey(List<MatrixSymmetricKey> keys, int id, string alias, string value)
        {
            // Stores the normalized text itself, so a valid ' 1f ' is kept as '1F'; invalid values
            // become null, and keys with ids outside 1 to 255 are dropped.
            if (keys != null)
            {
                var key = new MatrixSymmetricKey {
                    Id = id,
                    Alias = alias
                };

                var normalizedValue = value.Trim().ToUpperInvariant();
                if (!this.IsSymmetricKeyValueValid(normalizedValue))
                {
                    key.Value = null;
                }
                else
                {
                    key.Value = normalizedValue;
                }

                if (this.IsSymmetricKeyIDValid(key.Id))
                {
                    keys.Add(key);
                }
            }
        }

        public void MergeMatrixPreSharedKey(List<MatrixPreSharedKey> keys, string alias, string value)
        {
            // No value validation happens here; any value is stored trimmed and upper-cased. The
            // key is kept when the alias is neither null nor empty, so a white-space alias is
            // kept, because only those two cases are excluded. value must not be null, since it is
            // trimmed before the alias test.
            if (keys != null)
            {
                var key = new MatrixPreSharedKey {
                    Alias = alias
                };

                var normalizedValue = value.Trim().ToUpperInvariant();
                if (!string.IsNullOrEmpty(alias))
                {
                    try
                    {
                        key.Value = normalizedValue;
                    }
                    catch
                    {
                        key.Value = null;
                    }

                    keys.Add(key);
                }
            }
        }
        #endregion        
        public bool IsKeyApplicable(MatrixKeyType type, ProductFamily productFamily)
        {
            // Privacy keys apply only to the two product families named on the privacy line; OTAP,
            // AES, RAS and pre-shared keys apply to every family, and any other key type throws
            // NotImplementedException.
            switch(type)
            {
                case MatrixKeyType.PRIVACY:
                    return productFamily == ProductFamily.ASTRO25 || productFamily == ProductFamily.NAPO ? true : false;
                case MatrixKeyType.OTAP:
                case MatrixKeyType.AES:
                case MatrixKeyType.RAS:
                case MatrixKeyType.PRESHARED:
                    return true;
                default:
                    throw new NotImplementedException("Unrecognized PCR Type!");
            }
        }
    }
}
