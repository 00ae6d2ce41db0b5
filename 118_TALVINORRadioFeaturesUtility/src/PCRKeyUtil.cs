/*
 * Copies key rows between a configuration document and a PCRKeyData object, in both directions.
 * LoadPCRKeysFromDocument walks the first record of the Security, MNISSecurity and DMR3Security
 * top-level sets and passes each child key row to the matching CommonUtility.PcrKeyCommonUtil
 * merge call, unless that row's id or alias is already in the target list. UpdatePCRKeysInDocument
 * walks the same rows and overwrites alias and key fields from PCRKeyData entries that match by id
 * or alias. PrivacyKeys and SymmetricKeys are shared by Security and MNISSecurity, and
 * PreSharedKeys by Security and DMR3Security, so one entry can feed rows in two sections.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using System.Linq;
using System.Globalization;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Holds no state of its own; everything read or written lives in the document and the
    /// PCRKeyData passed in.
    /// </summary>
    public static class PCRKeyUtil
    {
        /// <summary>
        /// Builds a new PCRKeyData from the document, reading sections in the order Security,
        /// MNISSecurity, DMR3Security. Each row is checked against the list it feeds before
        /// merging, so once an entry with a given id or alias is present, later rows with the same
        /// id or alias, in this section or a later one, are not merged.
        /// </summary>
        public static PCRKeyData LoadPCRKeysFromDocument(IBLDocument doc)
        {
            PCRKeyData keys = new PCRKeyData();
            // A missing or empty Security set skips only this block; the MNIS and DMR3 sections
            // below are still read.
            IRecSet securitySet = doc.CurConfiguration.GetRecSetOfTopLevel("Security");
            if ((securitySet != null) && (securitySet.Count() > 0))
            {
                // Any records after the first are ignored.
                IRecord securityRec = securitySet[0];      //1 record expected
                IRecSet matrixOTAPAuthenticationSet = securityRec.GetChild("OTAPAuthenticationKey") as IRecSet;
                foreach (IRecord rec in matrixOTAPAuthenticationSet)
                {
                    IIntegerField keyIdField = rec.GetField("OC_OTAPAUTHKEYID") as IIntegerField;
                    IStrField keyAliasField = rec.GetField("OC_OTAPCTMKYALS") as IStrField;
                    IStrField keyField = rec.GetField("OC_OTAPCTMKEY") as IStrField;
                    // The duplicate test is by Id only, so two rows with the same Id but different
                    // aliases or keys yield one merge call, for the row seen first.
                    if (keys.OTAPKeys.FirstOrDefault(k => k.Id == keyIdField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixOTAPKey(keys.OTAPKeys, keyIdField.Value, keyAliasField.Value, keyField.Value);
                    }
                }

                IRecSet matrixPrivacySet = securityRec.GetChild("EnhancedPrivacyKeys") as IRecSet;
                foreach (IRecord rec in matrixPrivacySet)
                {
                    IIntegerField keyIdField = rec.GetField("ENHPRI_PKEYID") as IIntegerField;
                    IStrField aliasField = rec.GetField("ENHPRI_PKEYALIAS") as IStrField;
                    IStrField keyField = rec.GetField("ENHPRI_PKEY") as IStrField;
                    if (keys.PrivacyKeys.FirstOrDefault(k => k.Id == keyIdField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixPrivacyKey(keys.PrivacyKeys, keyIdField.Value, aliasField.Value, keyField.Value);
                    }
                }

                // RAS rows have no id field, so they are matched on alias instead.
                IRecSet matrixRasKeySet = securityRec.GetChild("RASKeys") as IRecSet;
                foreach (IRecord rec in matrixRasKeySet)
                {
                    IStrField aliasField = rec.GetField("RASDATA_RASALIAS") as IStrField;
                    IStrField keyField = rec.GetField("RASDATA_RASKEY") as IStrField;
                    // A second row whose alias is already present is not merged.
                    if (keys.RASKeys.FirstOrDefault(k => k.Alias == aliasField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixRASKey(keys.RASKeys, aliasField.Value, keyField.Value);
                    }
                }

                // AES rows feed SymmetricKeys, the same list the MNISSymmetricKeys rows are
                // checked against further down.
                IRecSet matrixAesSet = securityRec.GetChild("AESKeys") as IRecSet;
                foreach (IRecord rec in matrixAesSet)
                {
                    IIntegerField keyIdField = rec.GetField("AESPRI_PKEYID") as IIntegerField;
                    IStrField aliasField = rec.GetField("AESPRI_PKEYALIAS") as IStrField;
                    IStrField keyField = rec.GetField("AESPRI_PKEY") as IStrField;
                    if (keys.SymmetricKeys.FirstOrDefault(k => k.Id == keyIdField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixSymmetricKey(keys.SymmetricKeys, keyIdField.Value, aliasField.Value, keyField.Value);
                    }
                }

                // These rows feed PreSharedKeys, which the DMR3PreSharedKeys rows are checked
                // against later, matched by alias.
                IRecSet matrixPreSharedKeySet = securityRec.GetChild("PreSharedKeys") as IRecSet;
                foreach (IRecord rec in matrixPreSharedKeySet)
                {
                    IStrField aliasField = rec.GetField("PSKDATA_PSKID") as IStrField;
                    IStrField keyField = rec.GetField("PSKDATA_PSKDATA") as IStrField;
                    if (keys.PreSharedKeys.FirstOrDefault(k => k.Alias == aliasField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixPreSharedKey(keys.PreSharedKeys, aliasField.Value, keyField.Value);
                    }
                }
            }

            //load MNIS keys
            IRecSet mnisSecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("MNISSecurity");
            // This block runs whether or not the Security section was present.
            if ((mnisSecuritySet != null) && (mnisSecuritySet.Count() > 0))
            {
                IRecord securityRec = mnisSecuritySet[0];      //1 record expected

                IRecSet mnisMatrixPrivacySet = securityRec.GetChild("MNISEnhancedPrivacyKeys") as IRecSet;
                foreach (IRecord rec in mnisMatrixPrivacySet)
                {
                    IIntegerField keyIdField = rec.GetField("MNISENHPRI_PKEYID") as IIntegerField;
                    IStrField aliasField = rec.GetField("MNISENHPRI_PKEYALIAS") as IStrField;
                    IStrField keyField = rec.GetField("MNISENHPRI_PKEY") as IStrField;
                    // The check uses the PrivacyKeys list that EnhancedPrivacyKeys already filled,
                    // so an MNIS row whose id was already loaded from Security is not merged.
                    if (keys.PrivacyKeys.FirstOrDefault(k => k.Id == keyIdField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixPrivacyKey(keys.PrivacyKeys, keyIdField.Value, aliasField.Value, keyField.Value);
                    }
                }

                IRecSet mnisMatrixAesSet = securityRec.GetChild("MNISSymmetricKeys") as IRecSet;
                foreach (IRecord rec in mnisMatrixAesSet)
                {
                    IIntegerField keyIdField = rec.GetField("MNISSYM_PKEYID") as IIntegerField;
                    IStrField aliasField = rec.GetField("MNISSYM_PKEYALIAS") as IStrField;
                    IStrField keyField = rec.GetField("MNISSYM_PKEY") as IStrField;
                    // Shares SymmetricKeys with the Security AESKeys rows, so an MNIS symmetric
                    // row with an id already loaded from AESKeys is skipped.
                    if (keys.SymmetricKeys.FirstOrDefault(k => k.Id == keyIdField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixSymmetricKey(keys.SymmetricKeys, keyIdField.Value, aliasField.Value, keyField.Value);
                    }
                }
            }

            //load DMR3 keys
            IRecSet dmr3SecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("DMR3Security");
            // Any() here gives the same result as the Count() > 0 tests used for the other
            // sections.
            if ((dmr3SecuritySet != null) && (dmr3SecuritySet.Any()))
            {
                var dmr3Sec = dmr3SecuritySet[0];

                IRecSet matrixPreSharedKeySet = dmr3Sec.GetChild("DMR3PreSharedKeys") as IRecSet;
                foreach (IRecord rec in matrixPreSharedKeySet)
                {
                    IStrField aliasField = rec.GetField("DMR3PSKDATA_PSKID") as IStrField;
                    IStrField keyField = rec.GetField("DMR3PSKDATA_PSKDATA") as IStrField;
                    // Compared by alias against PreSharedKeys, which Security's PreSharedKeys rows
                    // may already have filled.
                    if (keys.PreSharedKeys.FirstOrDefault(k => k.Alias == aliasField.Value) == null)
                    {
                        CommonUtility.PcrKeyCommonUtil.MergeMatrixPreSharedKey(keys.PreSharedKeys, aliasField.Value, keyField.Value);
                    }
                }


            }

            // Lists for any section that was absent stay as the PCRKeyData constructor created
            // them.
            return keys;
        }

        /// <summary>
        /// Writes key data only into rows that already exist in the document: no rows are added or
        /// removed, and a PCRKeyData entry with no matching row is ignored. Each row is matched on
        /// the same id or alias field the load method checks for duplicates, and fields are fetched
        /// only after a match, so unmatched rows are left untouched.
        /// </summary>
        public static void UpdatePCRKeysInDocument(IBLDocument doc, PCRKeyData keys)
        {
            IRecSet securitySet = doc.CurConfiguration.GetRecSetOfTopLevel("Security");
            // As in loading, a missing Security set skips only this block, and the MNIS and DMR3
            // updates still run.
            if ((securitySet != null) && (securitySet.Count() > 0))
            {
                IRecord securityRec = securitySet[0];      //1 record expected
                IRecSet matrixOTAPAuthenticationSet = securityRec.GetChild("OTAPAuthenticationKey") as IRecSet;
                foreach (IRecord rec in matrixOTAPAuthenticationSet)
                {
                    IIntegerField keyIdField = rec.GetField("OC_OTAPAUTHKEYID") as IIntegerField;
                    MatrixOTAPKey otapKey = keys.OTAPKeys.FirstOrDefault(k => k.Id == keyIdField.Value);
                    if (otapKey != null)
                    {
                        IStrField keyAliasField = rec.GetField("OC_OTAPCTMKYALS") as IStrField;
                        IStrField keyField = rec.GetField("OC_OTAPCTMKEY") as IStrField;
                        // Matching is by Id, so both the alias and the key are replaced from the
                        // entry.
                        keyAliasField.SetFieldInternalValue(otapKey.Alias);
                        // A present value is written as uppercase hex with no prefix or leading
                        // zeros, using invariant culture; for example 255 becomes "FF" and 6699
                        // becomes "1A2B". A null value writes the fixed all-F string instead.
                        keyField.SetFieldInternalValue((otapKey.Value.HasValue ? string.Format(CultureInfo.InvariantCulture, "{0:X}", otapKey.Value.Value) : "FFFFFFFFFF"));
                    }
                }

                IRecSet matrixPrivacySet = securityRec.GetChild("EnhancedPrivacyKeys") as IRecSet;
                foreach (IRecord rec in matrixPrivacySet)
                {
                    IIntegerField keyIdField = rec.GetField("ENHPRI_PKEYID") as IIntegerField;
                    MatrixPrivacyKey privacyKey = keys.PrivacyKeys.FirstOrDefault(k => k.Id == keyIdField.Value);
                    if (privacyKey != null)
                    {
                        IStrField aliasField = rec.GetField("ENHPRI_PKEYALIAS") as IStrField;
                        IStrField keyField = rec.GetField("ENHPRI_PKEY") as IStrField;
                        aliasField.SetFieldInternalValue(privacyKey.Alias);
                        // Same formatting as the OTAP key: uppercase hex for a present value, the
                        // all-F string for null.
                        keyField.SetFieldInternalValue((privacyKey.Value.HasValue ? string.Format(CultureInfo.InvariantCulture, "{0:X}", privacyKey.Value.Value) : "FFFFFFFFFF"));
                    }
                }

                IRecSet matrixRasKeySet = securityRec.GetChild("RASKeys") as IRecSet;
                foreach (IRecord rec in matrixRasKeySet)
                {
                    IStrField aliasField = rec.GetField("RASDATA_RASALIAS") as IStrField;
                    // The alias is the match key here, so only the key field is rewritten and the
                    // alias stays as stored.
                    MatrixRASKey rasKey = keys.RASKeys.FirstOrDefault(k => k.Alias == aliasField.Value);
                    if (rasKey != null)
                    {
                        IStrField keyField = rec.GetField("RASDATA_RASKEY") as IStrField;
                        // Null and empty values are both stored as an empty string; anything else
                        // is written as is.
                        keyField.SetFieldInternalValue(string.IsNullOrEmpty(rasKey.Value) ? string.Empty : rasKey.Value);
                    }

                }

                IRecSet matrixPreSharedKeySet = securityRec.GetChild("PreSharedKeys") as IRecSet;
                foreach (IRecord rec in matrixPreSharedKeySet)
                {
                    IStrField aliasField = rec.GetField("PSKDATA_PSKID") as IStrField;
                    MatrixPreSharedKey preSharedKey = keys.PreSharedKeys.FirstOrDefault(k => k.Alias == aliasField.Value);
                    if (preSharedKey != null)
                    {
                        IStrField keyField = rec.GetField("PSKDATA_PSKDATA") as IStrField;
                        // Null or empty becomes an empty string in this section, while the DMR3
                        // section below writes a string of zeros for the same entry.
                        keyField.SetFieldInternalValue(string.IsNullOrEmpty(preSharedKey.Value) ? string.Empty : preSharedKey.Value);
                    }

                }

                IRecSet matrixSymmetricKeySet = securityRec.GetChild("AESKeys") as IRecSet;
                foreach (IRecord rec in matrixSymmetricKeySet)
                {
                    IIntegerField keyIdField = rec.GetField("AESPRI_PKEYID") as IIntegerField;
                    MatrixSymmetricKey matrixSymmetricKey = keys.SymmetricKeys.FirstOrDefault(k => k.Id == keyIdField.Value);
                    if (matrixSymmetricKey != null)
                    {
                        IStrField aliasField = rec.GetField("AESPRI_PKEYALIAS") as IStrField;
                        IStrField keyField = rec.GetField("AESPRI_PKEY") as IStrField;
                        // Symmetric values are strings and are written without conversion, unlike
                        // the numeric privacy and OTAP values.
                        aliasField.SetFieldInternalValue(matrixSymmetricKey.Alias);
                        // A null or empty value writes an all-F default string instead.
                        keyField.SetFieldInternalValue(string.IsNullOrEmpty(matrixSymmetricKey.Value) ? "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF" : matrixSymmetricKey.Value);
                    }
                }
            }

            //update MNIS keys
            IRecSet mnisSecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("MNISSecurity");
            // Because PrivacyKeys and SymmetricKeys are shared, an entry with id 5 updates the
            // Security row and the MNIS row that both carry id 5.
            if ((mnisSecuritySet != null) && (mnisSecuritySet.Count() > 0))
            {
                IRecord securityRec = mnisSecuritySet[0];      //1 record expected


                IRecSet mnisMatrixPrivacySet = securityRec.GetChild("MNISEnhancedPrivacyKeys") as IRecSet;
                foreach (IRecord rec in mnisMatrixPrivacySet)
                {
                    IIntegerField keyIdField = rec.GetField("MNISENHPRI_PKEYID") as IIntegerField;
                    MatrixPrivacyKey privacyKey = keys.PrivacyKeys.FirstOrDefault(k => k.Id == keyIdField.Value);
                    if (privacyKey != null)
                    {
                        IStrField aliasField = rec.GetField("MNISENHPRI_PKEYALIAS") as IStrField;
                        IStrField keyField = rec.GetField("MNISENHPRI_PKEY") as IStrField;
                        aliasField.SetFieldInternalValue(privacyKey.Alias);
                        // Uses the same hex formatting and all-F default as the Security privacy
                        // rows.
                        keyField.SetFieldInternalValue((privacyKey.Value.HasValue ? string.Format(CultureInfo.InvariantCulture, "{0:X}", privacyKey.Value.Value) : "FFFFFFFFFF"));
                    }
                }

                IRecSet mnisMatrixAesSet = securityRec.GetChild("MNISSymmetricKeys") as IRecSet;
                foreach (IRecord rec in mnisMatrixAesSet)
                {
                    IIntegerField keyIdField = rec.GetField("MNISSYM_PKEYID") as IIntegerField;
                    MatrixSymmetricKey matrixSymmetricKey = keys.SymmetricKeys.FirstOrDefault(k => k.Id == keyIdField.Value);
                    if (matrixSymmetricKey != null)
                    {
                        IStrField aliasField = rec.GetField("MNISSYM_PKEYALIAS") as IStrField;
                        IStrField keyField = rec.GetField("MNISSYM_PKEY") as IStrField;
                        aliasField.SetFieldInternalValue(matrixSymmetricKey.Alias);
                        // Null or empty writes the same all-F default string as the Security
                        // AESKeys rows.
                        keyField.SetFieldInternalValue(string.IsNullOrEmpty(matrixSymmetricKey.Value) ? "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF" : matrixSymmetricKey.Value);
                    }
                }

            }

            //update DMR3 keys
            IRecSet dmr3SecuritySet = doc.CurConfiguration.GetRecSetOfTopLevel("DMR3Security");
            // Runs even when neither the Security nor the MNISSecurity set exists.
            if ((dmr3SecuritySet != null) && dmr3SecuritySet.Count() > 0)
            {
                var securityRec = dmr3SecuritySet[0];      //1 record expected

                // Update DMR3 PSK keys
                IRecSet dmr3MatrixPreSharedKeySet = securityRec.GetChild("DMR3PreSharedKeys") as IRecSet;
                foreach (IRecord rec in dmr3MatrixPreSharedKeySet)
                {
                    IStrField aliasField = rec.GetField("DMR3PSKDATA_PSKID") as IStrField;
                    // A PreSharedKeys entry can match both a Security row and a DMR3 row with the
                    // same alias, and each row gets the value in its own format.
                    MatrixPreSharedKey preSharedKey = keys.PreSharedKeys.FirstOrDefault(k => k.Alias == aliasField.Value);
                    if (preSharedKey != null)
                    {
                        IStrField keyField = rec.GetField("DMR3PSKDATA_PSKDATA") as IStrField;
                        // A null or empty value is written as a string of zeros here rather than
                        // left empty.
                        keyField.SetFieldInternalValue(string.IsNullOrEmpty(preSharedKey.Value) ? "0000000000000000" : preSharedKey.Value);
                    }

                }
            }
        }
    }
}
