/*
 * Copies the radio key material between an IBLDocument's configuration records and a PCRKeyData
 * object, in both directions. LoadKeysFromDocument reads the top-level Security, MNISSecurity and
 * DMR3Security record sets in that order into one fresh PCRKeyData, and UpdateKeysInDocument walks
 * the same sets and writes matching keys back into the existing records. Both directions use only
 * the first record of each top-level set and skip a set that is null or empty. Keys are matched by
 * Id or by Alias, and when a lookup key is repeated on load the first occurrence wins. Updating
 * rewrites fields only in records that already exist, so keys with no matching record are never
 * added.
 */
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using CommonUtility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Utility
{
    public class KeyUtility : IKeyUtility
    {
        /// <summary>
        /// Written to a DMR3 pre-shared key record when the matching key in PCRKeyData has a null
        /// or empty value.
        /// </summary>
        private const string AllZeros = "0000000000000000";

        /// <summary>
        /// Load pcr keys from IBLDocument
        /// </summary>
        /// <param name="doc">Document</param>
        /// <returns>PCR keys</returns>
        public PCRKeyData LoadKeysFromDocument(IBLDocument doc)
        {
            // A new PCRKeyData is built on every call, so nothing left over from an earlier load
            // can leak into the result.
            var keys = new PCRKeyData();
            // The order of these calls matters because each loader skips an Id or Alias that is
            // already present. For example, a Security privacy key with Id 3 is kept, and an MNIS
            // privacy key that also has Id 3 is then ignored.
            LoadPCRKeysFromDocumentSecurity(doc, keys);
            LoadPCRKeysFromDocumentMnis(doc, keys);
            LoadPCRKeysFromDocumentDmr3(doc, keys);
            return keys;
        }

        #region Security

        /// <summary>
        /// Load pcr keys from Document Security node
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="keys">PCR keys</param>
        private static void LoadPCRKeysFromDocumentSecurity(IBLDocument doc, PCRKeyData keys)
        {
            var securitySet = doc.CurConfiguration.GetRecSetOfTopLevel("Security");
            // A missing or empty Security set leaves all five Security key groups untouched; the
            // MNIS and DMR3 loaders still run.
            if (!securitySet.IsNullOrEmpty())
            {
                // Only the first Security record is read, and any further records in the set are
                // ignored.
                var security = securitySet[0];
                LoadPCRKeysFromDocumentSecurityOtap(keys, security);
                LoadPCRKeysFromDocumentSecurityEnhancedPrivacy(keys, security);
                LoadPCRKeysFromDocumentSecurityRas(keys, security);
                LoadPCRKeysFromDocumentSecuritySymmetric(keys, security);
                LoadPCRKeysFromDocumentSecurityPsk(keys, security);
            }
        }

        /// <summary>
        /// Load keys from Document Security Node for OTAP
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void LoadPCRKeysFromDocumentSecurityOtap(PCRKeyData keys, IRecord security)
        {
            // Each OTAP record gives an integer Id plus alias and key strings, read through
            // GetChildNotNull.
            foreach (var rec in security.GetChildNotNull<IRecSet>("OTAPAuthenticationKey"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("OC_OTAPAUTHKEYID");
                var alias = rec.GetChildNotNull<IStrField>("OC_OTAPCTMKYALS");
                var key = rec.GetChildNotNull<IStrField>("OC_OTAPCTMKEY");

                // The lookup is by Id, so among records that share an Id only the first reaches
                // MergeMatrixOTAPKey.
                if (keys.OTAPKeys.FirstOrDefault(k => k.Id == id.Value) == null)
                {
                    keys.OTAPKeys.MergeMatrixOTAPKey(id.Value, alias.Value, key.Value);
                }
            }
        }

        /// <summary>
        /// Load keys from Document Security Node for ENHANCED PRIVACY
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void LoadPCRKeysFromDocumentSecurityEnhancedPrivacy(PCRKeyData keys, IRecord security)
        {
            // Fills the same PrivacyKeys collection that the MNIS enhanced privacy loader later
            // adds to, which is why this Security pass takes priority.
            foreach (var rec in security.GetChildNotNull<IRecSet>("EnhancedPrivacyKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("ENHPRI_PKEYID");
                var alias = rec.GetChildNotNull<IStrField>("ENHPRI_PKEYALIAS");
                var key = rec.GetChildNotNull<IStrField>("ENHPRI_PKEY");

                // The duplicate check uses only the Id. A later record with the same Id but a
                // different alias or key is dropped.
                if (keys.PrivacyKeys.FirstOrDefault(k => k.Id == id.Value) == null)
                {
                    keys.PrivacyKeys.MergeMatrixPrivacyKey(id.Value, alias.Value, key.Value);
                }
            }
        }

        /// <summary>
        /// Load keys from Document Security Node for RAS
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void LoadPCRKeysFromDocumentSecurityRas(PCRKeyData keys, IRecord security)
        {
            // RAS records carry no Id, so the alias string alone identifies a key.
            foreach (var rec in security.GetChildNotNull<IRecSet>("RASKeys"))
            {
                var alias = rec.GetChildNotNull<IStrField>("RASDATA_RASALIAS");
                var key = rec.GetChildNotNull<IStrField>("RASDATA_RASKEY");

                // Matching uses string equality on Alias, which is case-sensitive. Aliases that
                // differ only in case therefore count as separate keys.
                if (keys.RASKeys.FirstOrDefault(k => k.Alias == alias.Value) == null)
                {
                    keys.RASKeys.MergeMatrixRASKey(alias.Value, key.Value);
                }
            }
        }

        /// <summary>
        /// Load keys from Document Security Node for Symmetric key
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void LoadPCRKeysFromDocumentSecuritySymmetric(PCRKeyData keys, IRecord security)
        {
            // Loads AES records into SymmetricKeys, which is shared with the MNIS symmetric loader
            // that runs afterwards.
            foreach (var rec in security.GetChildNotNull<IRecSet>("AESKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("AESPRI_PKEYID");
                var alias = rec.GetChildNotNull<IStrField>("AESPRI_PKEYALIAS");
                var key = rec.GetChildNotNull<IStrField>("AESPRI_PKEY");

                // The first record with a given Id wins, both within this set and over any MNIS
                // symmetric key with the same Id.
                if (keys.SymmetricKeys.FirstOrDefault(k => k.Id == id.Value) == null)
                {
                    keys.SymmetricKeys.MergeMatrixSymmetricKey(id.Value, alias.Value, key.Value);
                }
            }
        }

        /// <summary>
        /// Load keys from Document Security Node for Psk
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void LoadPCRKeysFromDocumentSecurityPsk(PCRKeyData keys, IRecord security)
        {
            // The PSK identifier field serves as the alias, and the DMR3 PSK loader later matches
            // against it.
            foreach (var rec in security.GetChildNotNull<IRecSet>("PreSharedKeys"))
            {
                var alias = rec.GetChildNotNull<IStrField>("PSKDATA_PSKID");
                var key = rec.GetChildNotNull<IStrField>("PSKDATA_PSKDATA");

                // Because this runs before the DMR3 loader, a Security PSK and a DMR3 PSK with the
                // same alias resolve to the Security entry.
                if (keys.PreSharedKeys.FirstOrDefault(k => k.Alias == alias.Value) == null)
                {
                    keys.PreSharedKeys.MergeMatrixPreSharedKey(alias.Value, key.Value);
                }
            }
        }

        #endregion

        #region Mnis

        /// <summary>
        /// Load pcr keys from Document Mnis node
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="keys">PCR keys</param>
        private static void LoadPCRKeysFromDocumentMnis(IBLDocument doc, PCRKeyData keys)
        {
            var mnisSecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("MNISSecurity");
            // If MNISSecurity is missing or empty, the MNIS keys are skipped and only the Security
            // and DMR3 keys are returned.
            if (!mnisSecuritySet.IsNullOrEmpty())
            {
                var mnis_security = mnisSecuritySet[0];
                LoadPCRKeysFromDocumentMnisEnhancedPrivacy(keys, mnis_security);
                LoadPCRKeysFromDocumentMnisSymmetric(keys, mnis_security);
            }
        }

        /// <summary>
        /// Load keys from Document Mnis Node for ENHANCED PRIVACY
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="mnis_security">mnis security node</param>
        private static void LoadPCRKeysFromDocumentMnisEnhancedPrivacy(PCRKeyData keys, IRecord mnis_security)
        {
            // MNIS privacy keys go into the same PrivacyKeys collection as the Security ones, so
            // their Ids share one space.
            foreach (var rec in mnis_security.GetChildNotNull<IRecSet>("MNISEnhancedPrivacyKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("MNISENHPRI_PKEYID");
                var alias = rec.GetChildNotNull<IStrField>("MNISENHPRI_PKEYALIAS");
                var key = rec.GetChildNotNull<IStrField>("MNISENHPRI_PKEY");

                // An Id already loaded from the Security node, or from an earlier MNIS record, is
                // skipped here.
                if (keys.PrivacyKeys.FirstOrDefault(k => k.Id == id.Value) == null)
                {
                    keys.PrivacyKeys.MergeMatrixPrivacyKey(id.Value, alias.Value, key.Value);
                }
            }
        }

        /// <summary>
        /// Load keys from Document Mnis Node for Symmetric key
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="mnis_security">mnis security node</param>
        private static void LoadPCRKeysFromDocumentMnisSymmetric(PCRKeyData keys, IRecord mnis_security)
        {
            // MNIS symmetric keys join SymmetricKeys alongside the Security AES keys and are
            // deduplicated by the same Id.
            foreach (var rec in mnis_security.GetChildNotNull<IRecSet>("MNISSymmetricKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("MNISSYM_PKEYID");
                var alias = rec.GetChildNotNull<IStrField>("MNISSYM_PKEYALIAS");
                var key = rec.GetChildNotNull<IStrField>("MNISSYM_PKEY");

                // Skipped when SymmetricKeys already holds this Id, for example from an AES record
                // with the same Id in the Security node.
                if (keys.SymmetricKeys.FirstOrDefault(k => k.Id == id.Value) == null)
                {
                    keys.SymmetricKeys.MergeMatrixSymmetricKey(id.Value, alias.Value, key.Value);
                }
            }
        }

        #endregion

        #region Dmr3

        /// <summary>
        /// Load pcr keys from Document DMR3 Security node
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="keys">PCR keys</param>
        private static void LoadPCRKeysFromDocumentDmr3(IBLDocument doc, PCRKeyData keys)
        {
            // DMR3Security is read last, so its pre-shared keys only add aliases that were not
            // already seen in the Security node.
            var dmr3SecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("DMR3Security");
            if (!dmr3SecuritySet.IsNullOrEmpty())
            {
                var dmr3Security = dmr3SecuritySet[0];
                LoadPCRKeysFromDocumentDmr3Psk(keys, dmr3Security);
            }
        }

        /// <summary>
        /// Load keys from Document DMR3 Security Node for Psk
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="dmr3SecurityRecord">security node</param>
        private static void LoadPCRKeysFromDocumentDmr3Psk(PCRKeyData keys, IRecord dmr3SecurityRecord)
        {
            // The DMR3 PSK identifier field is treated as the alias and is compared against the
            // PreSharedKeys that are already loaded.
            foreach (var rec in dmr3SecurityRecord.GetChildNotNull<IRecSet>("DMR3PreSharedKeys"))
            {
                var alias = rec.GetChildNotNull<IStrField>("DMR3PSKDATA_PSKID");
                var key = rec.GetChildNotNull<IStrField>("DMR3PSKDATA_PSKDATA");

                // Skipped when the alias is already present, for example from a Security PSK
                // record with the same identifier.
                if (keys.PreSharedKeys.FirstOrDefault(k => k.Alias == alias.Value) == null)
                {
                    keys.PreSharedKeys.MergeMatrixPreSharedKey(alias.Value, key.Value);
                }
            }
        }


        #endregion

        /// <summary>
        /// Update document keys
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="keys">document keys</param>
        public void UpdateKeysInDocument(IBLDocument doc, PCRKeyData keys)
        {
            // Each node is updated separately. One PCRKeyData entry can be written into several
            // nodes, for instance a privacy key Id found in both Security and MNISSecurity.
            UpdatePCRKeysInDocumentSecurity(doc, keys);
            UpdatePCRKeysInDocumentMnis(doc, keys);
            UpdatePCRKeysInDocumentDmr3(doc, keys);
        }

        /// <summary>
        /// Update document keys in Security Node
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="keys">document keys</param>
        private static void UpdatePCRKeysInDocumentSecurity(IBLDocument doc, PCRKeyData keys)
        {
            var securitySet = doc.CurConfiguration.GetRecSetOfTopLevel("Security");
            // With no Security set, none of its key records change, and the MNIS and DMR3 updates
            // still run.
            if (!securitySet.IsNullOrEmpty())
            {
                // Only the first Security record is updated, matching the record that the loader
                // reads.
                var security = securitySet[0];
                UpdatePCRKeysInDocumentSecurityOtap(keys, security);
                UpdatePCRKeysInDocumentSecurityEnhancedPrivacy(keys, security);
                UpdatePCRKeysInDocumentSecurityRas(keys, security);
                UpdatePCRKeysInDocumentSecurityPsk(keys, security);
                UpdatePCRKeysInDocumentSecuritySymmetric(keys, security);
            }
        }

        /// <summary>
        /// Update document keys in Document Security node for Otap
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void UpdatePCRKeysInDocumentSecurityOtap(PCRKeyData keys, IRecord security)
        {
            foreach (var rec in security.GetChildNotNull<IRecSet>("OTAPAuthenticationKey"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("OC_OTAPAUTHKEYID");
                // Goes from the document record to the key data, so OTAP keys in PCRKeyData that
                // have no record with the same Id are not written anywhere.
                var key = keys.OTAPKeys.FirstOrDefault(k => k.Id == id.Value);

                // Records with no matching key keep their current alias and key untouched.
                if (key != null)
                {
                    var alias = rec.GetChildNotNull<IStrField>("OC_OTAPCTMKYALS");
                    var k = rec.GetChildNotNull<IStrField>("OC_OTAPCTMKEY");

                    alias.SetFieldInternalValue(key.Alias);
                    // A value that is present is written as uppercase hexadecimal with no padding
                    // under the invariant culture; for example 255 becomes "FF" and 4096 becomes
                    // "1000". A null value writes the fixed fallback string instead.
                    k.SetFieldInternalValue(key.Value.HasValue
                        ? string.Format(CultureInfo.InvariantCulture, "{0:X}", key.Value.Value)
                        : "FFFFFFFFFF");
                }
            }
        }

        /// <summary>
        /// Update document keys in Document Security node for ENHANCED PRIVACY
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void UpdatePCRKeysInDocumentSecurityEnhancedPrivacy(PCRKeyData keys, IRecord security)
        {
            // Uses the same Id-based matching and hex formatting as the OTAP update, applied to
            // the Security privacy records.
            foreach (var rec in security.GetChildNotNull<IRecSet>("EnhancedPrivacyKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("ENHPRI_PKEYID");
                var key = keys.PrivacyKeys.FirstOrDefault(k => k.Id == id.Value);

                if (key != null)
                {
                    var alias = rec.GetChildNotNull<IStrField>("ENHPRI_PKEYALIAS");
                    var k = rec.GetChildNotNull<IStrField>("ENHPRI_PKEY");

                    alias.SetFieldInternalValue(key.Alias);
                    // Example: a key value of 10 is written as "A". A missing value writes the
                    // same fallback string that the OTAP update uses.
                    k.SetFieldInternalValue(key.Value.HasValue
                        ? string.Format(CultureInfo.InvariantCulture, "{0:X}", key.Value.Value)
                        : "FFFFFFFFFF");
                }
            }
        }

        /// <summary>
        /// Update document keys in Document Security node for RAS
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void UpdatePCRKeysInDocumentSecurityRas(PCRKeyData keys, IRecord security)
        {
            // RAS records are matched by alias, and the alias field itself is never rewritten.
            foreach (var rec in security.GetChildNotNull<IRecSet>("RASKeys"))
            {
                var alias = rec.GetChildNotNull<IStrField>("RASDATA_RASALIAS");
                // An exact string comparison against the record's current alias, so the alias in
                // PCRKeyData must match the document text exactly.
                var key = keys.RASKeys.FirstOrDefault(k => k.Alias == alias.Value);

                if (key != null)
                {
                    var k = rec.GetChildNotNull<IStrField>("RASDATA_RASKEY");
                    // A null or empty key value is stored as an empty string, so the field is
                    // never set to null.
                    k.SetFieldInternalValue(null != key.Value && key.Value.Length > 0 ? key.Value : string.Empty);
                }
            }
        }

        /// <summary>
        /// Update document keys in Document Security node for Psk
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void UpdatePCRKeysInDocumentSecurityPsk(PCRKeyData keys, IRecord security)
        {
            // PSK records are matched on the identifier field, which also serves as the alias
            // during load.
            foreach (var rec in security.GetChildNotNull<IRecSet>("PreSharedKeys"))
            {
                var alias = rec.GetChildNotNull<IStrField>("PSKDATA_PSKID");
                // A record whose identifier has no matching PreSharedKeys entry keeps its stored
                // data.
                var key = keys.PreSharedKeys.FirstOrDefault(k => k.Alias == alias.Value);

                if (key != null)
                {
                    var k = rec.GetChildNotNull<IStrField>("PSKDATA_PSKDATA");
                    if (k != null)
                    {
                        // Unlike the other updates, this one writes through SetFieldValue rather
                        // than SetFieldInternalValue. A null or empty value is stored as an empty
                        // string.
                        k.SetFieldValue(null != key.Value && key.Value.Length > 0 ? key.Value : string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Update document keys in Document Security node for Symmetric
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="security">security node</param>
        private static void UpdatePCRKeysInDocumentSecuritySymmetric(PCRKeyData keys, IRecord security)
        {
            // AES records are matched by Id in SymmetricKeys and get both a new alias and a new
            // key.
            foreach (var rec in security.GetChildNotNull<IRecSet>("AESKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("AESPRI_PKEYID");
                var key = keys.SymmetricKeys.FirstOrDefault(k => k.Id == id.Value);

                if (key != null)
                {
                    var alias = rec.GetChildNotNull<IStrField>("AESPRI_PKEYALIAS");
                    var k = rec.GetChildNotNull<IStrField>("AESPRI_PKEY");

                    alias.SetFieldInternalValue(key.Alias);
                    // A key string that is present is written as is, without reformatting. A null
                    // or empty value writes the fixed fallback string of F characters.
                    k.SetFieldInternalValue(null != key.Value && key.Value.Length > 0 ? key.Value : "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
                }
            }
        }

        /// <summary>
        /// Update document keys in Document Mnis node
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="keys">document keys</param>
        private static void UpdatePCRKeysInDocumentMnis(IBLDocument doc, PCRKeyData keys)
        {
            var mnisSecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("MNISSecurity");
            // A missing or empty MNISSecurity set leaves the MNIS privacy and symmetric records
            // unchanged.
            if (!mnisSecuritySet.IsNullOrEmpty())
            {
                var mnis_security = mnisSecuritySet[0];
                UpdatePCRKeysInDocumentMnisEnhancedPrivacyKeys(keys, mnis_security);
                UpdatePCRKeysInDocumentMnisSymeetricKeys(keys, mnis_security);
            }
        }

        /// <summary>
        /// Update document keys in Document Mnis node for Enhanced Privacy Key
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="mnis_security">mnis security node</param>
        private static void UpdatePCRKeysInDocumentMnisEnhancedPrivacyKeys(PCRKeyData keys, IRecord mnis_security)
        {
            // MNIS privacy records are matched against the same PrivacyKeys that the Security
            // privacy update used, so a shared Id gets the same alias and value in both nodes.
            foreach (var rec in mnis_security.GetChildNotNull<IRecSet>("MNISEnhancedPrivacyKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("MNISENHPRI_PKEYID");
                var key = keys.PrivacyKeys.FirstOrDefault(k => k.Id == id.Value);

                if (key != null)
                {
                    var alias = rec.GetChildNotNull<IStrField>("MNISENHPRI_PKEYALIAS");
                    var k = rec.GetChildNotNull<IStrField>("MNISENHPRI_PKEY");

                    alias.SetFieldInternalValue(key.Alias);
                    // Same formatting as the Security privacy update: for example 26 becomes "1A",
                    // and a null value writes the fallback string.
                    k.SetFieldInternalValue(key.Value.HasValue
                        ? string.Format(CultureInfo.InvariantCulture, "{0:X}", key.Value.Value)
                        : "FFFFFFFFFF");
                }
            }
        }

        /// <summary>
        /// Update document keys in Document Mnis node for Symmetric Key
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="mnis_security">mnis security node</param>
        private static void UpdatePCRKeysInDocumentMnisSymeetricKeys(PCRKeyData keys, IRecord mnis_security)
        {
            // MNIS symmetric records take their alias and key from SymmetricKeys, matched by Id
            // just like the AES records.
            foreach (var rec in mnis_security.GetChildNotNull<IRecSet>("MNISSymmetricKeys"))
            {
                var id = rec.GetChildNotNull<IIntegerField>("MNISSYM_PKEYID");
                var key = keys.SymmetricKeys.FirstOrDefault(k => k.Id == id.Value);

                if (key != null)
                {
                    var alias = rec.GetChildNotNull<IStrField>("MNISSYM_PKEYALIAS");
                    var k = rec.GetChildNotNull<IStrField>("MNISSYM_PKEY");

                    alias.SetFieldInternalValue(key.Alias);
                    // The key string is copied unchanged. A null or empty value falls back to the
                    // same string of F characters that the AES update uses.
                    k.SetFieldInternalValue(null != key.Value && key.Value.Length > 0 ? key.Value : "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
                }
            }
        }

        /// <summary>
        /// Update document keys in Document DMR3 Security node
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="keys">document keys</param>
        private static void UpdatePCRKeysInDocumentDmr3(IBLDocument doc, PCRKeyData keys)
        {
            // The DMR3 update runs only when a DMR3Security set exists and is not empty, and it
            // touches only its first record.
            var dmr3SecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("DMR3Security");
            if (!dmr3SecuritySet.IsNullOrEmpty())
            {
                var dmr3Security = dmr3SecuritySet[0];
                UpdatePCRKeysInDocumentDmr3Psk(keys, dmr3Security);
            }
        }

        /// <summary>
        /// Update document keys in Document Dmr3 Security node for Psk
        /// </summary>
        /// <param name="keys">keys</param>
        /// <param name="dmr3SecurityRecord">dmr3 security node</param>
        private static void UpdatePCRKeysInDocumentDmr3Psk(PCRKeyData keys, IRecord dmr3SecurityRecord)
        {
            foreach (var rec in dmr3SecurityRecord.GetChildNotNull<IRecSet>("DMR3PreSharedKeys"))
            {
                // Although named id, this holds the PSK identifier string, which is compared
                // against each pre-shared key's Alias.
                var id = rec.GetChildNotNull<IStrField>("DMR3PSKDATA_PSKID");
                var key = keys.PreSharedKeys.FirstOrDefault(k => k.Alias == id.Value);

                if (key != null)
                {
                    var k = rec.GetChildNotNull<IStrField>("DMR3PSKDATA_PSKDATA");
                    // A null or empty value writes AllZeros, unlike the Security PSK update, which
                    // writes an empty string in that case.
                    k.SetFieldInternalValue(null != key.Value && key.Value.Length > 0 ? key.Value : AllZeros);
                }
            }
        }
    }
}
