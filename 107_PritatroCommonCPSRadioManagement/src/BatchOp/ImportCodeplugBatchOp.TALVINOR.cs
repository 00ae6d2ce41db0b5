/*
 * Adapts the CSV radio import to one product family by supplying its request type and adding
 * family-specific rules to the base import hooks. Each parsed row's fields are normalised first: a
 * column named in delCharFields is cleared to null, and a blank column has its property name added
 * to IgnoreColumns. The update checks in CheckIsNeedUpdated then skip any property listed in
 * IgnoreColumns. A blank column is therefore only treated as "keep the stored value" if validation
 * has run before that check. Radio eligibility, password-policy parsing, five-tone ID format and
 * "N/A" resets are also handled here.
 */
namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using CommonBase.Utility;
    using Pritatro.CommonCPS.Common.CommonUtility.CSV;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Legacy = Pritatro.Common.LegacyCustomException;
    using UIModels;
    using Regex = System.Text.RegularExpressions.Regex;
    using Resources = ResourceRepository.Resources;
    using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;

    /// <summary>
    /// Import batch operation for the PCR family: it overrides the base hooks and leaves the
    /// overall import flow to ImportCSVBatchOp.
    /// </summary>
    public class PCRImportCSVBatchOp : ImportCSVBatchOp
    {
        protected override PacIdentifier Pac { get; } = PacIdentifier.PCR;

        public PCRImportCSVBatchOp(Group currentGroup, CultureInfo cultureInfo, CsvFile csvFile)
            : base(currentGroup, cultureInfo, csvFile)
        {
        }

        /// <summary>
        /// Base checks run first, then the family fields; the subscriber IP step must come before
        /// the accessory IP step, because its return value tells that step whether the subscriber
        /// IP column was blank.
        /// </summary>
        protected override void ValidateSpecialFields(ImportRadioFromCSVRequest radioRq, Radio existedRadio, IList<string> delCharFields)
        {
            base.ValidateSpecialFields(radioRq, existedRadio, delCharFields);

            ImportMatrixRadioFromCSVRequest pcrRq = radioRq as ImportMatrixRadioFromCSVRequest;

            ValidateRadioid(delCharFields, pcrRq);
            ValidateCai(delCharFields, pcrRq);
            ValidateWave(delCharFields, pcrRq);
            ValidateFiveToneId(pcrRq);
            var isIgnoreSubscriberIP = ValidateSubscriberIp(pcrRq);
            ValidateSubscriberPort(delCharFields, pcrRq);
            ValidateAccessoryIp(pcrRq, isIgnoreSubscriberIP);
            ValidateCodeplugPassword(existedRadio, pcrRq);
            ValidatePasswordSettings(existedRadio, pcrRq);
        }

        /// <summary>
        /// Rule shared by the nullable fields: a delete marker clears the value to null so the
        /// stored value gets erased; a null that was not deleted means the column was empty, so the
        /// property is ignored and the stored value is kept; any other value passes through
        /// unchanged.
        /// </summary>
        private static void ValidateRadioid(IList<string> delCharFields, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            if (delCharFields.Contains("RadioId"))
            {
                pcrRq.RadioId = null;
            }
            else if (pcrRq.RadioId == null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.RadioId));
            }
        }

        private static void ValidateCai(IList<string> delCharFields, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            if (delCharFields.Contains("CAI"))
            {
                pcrRq.CAI = null;
            }
            else if (pcrRq.CAI == null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.CAI));
            }
        }

        /// <summary>
        /// Applies the same delete-or-ignore rule to each of the three WAVE fields independently,
        /// so one can be cleared while another is ignored.
        /// </summary>
        private static void ValidateWave(IList<string> delCharFields, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            if (delCharFields.Contains("WAVEUSERID"))
            {
                pcrRq.WAVEUSERID = null;
            }
            else if (pcrRq.WAVEUSERID == null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.WAVEUSERID));
            }

            if (delCharFields.Contains("WAVEUSERPASSWORD"))
            {
                pcrRq.WAVEUSERPASSWORD = null;
            }
            else if (pcrRq.WAVEUSERPASSWORD == null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.WAVEUSERPASSWORD));
            }

            if (delCharFields.Contains("WAVEACTIVATIONCODE"))
            {
                pcrRq.WAVEACTIVATIONCODE = null;
            }
            else if (pcrRq.WAVEACTIVATIONCODE == null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.WAVEACTIVATIONCODE));
            }
        }

        /// <summary>
        /// ValidateFiveToneId
        /// </summary>
        private static void ValidateFiveToneId(ImportMatrixRadioFromCSVRequest pcrRq)
        {
            // Empty means keep the stored ID; a delete marker or the localised "not applicable"
            // text clears it to null so it compares and saves as no value.
            if (string.IsNullOrEmpty(pcrRq.FiveToneId))
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.FiveToneId));
            }
            else
            {
                if (Utility.IsDeleteChar(pcrRq.FiveToneId) || pcrRq.FiveToneId == Resources.Not_Applicable)
                {
                    pcrRq.FiveToneId = null;
                }
            }
        }

        /// <summary>
        /// ValidateSubscriberIp
        /// </summary>
        private static bool ValidateSubscriberIp(ImportMatrixRadioFromCSVRequest pcrRq)
        {
            // Returns true only for a blank column; a delete marker also leaves SubscriberIP null
            // but returns false, which ValidateAccessoryIp uses to tell "skip" apart from "clear".
            bool isIgnoreSubscriberIP = false;
            if (string.IsNullOrEmpty(pcrRq.SubscriberIP))
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.SubscriberIP));
                isIgnoreSubscriberIP = true;
            }
            else
            {
                if (Utility.IsDeleteChar(pcrRq.SubscriberIP))
                {
                    pcrRq.SubscriberIP = null;
                }
            }

            return isIgnoreSubscriberIP;
        }

        private static void ValidateSubscriberPort(IList<string> delCharFields, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            if (delCharFields.Contains("SubscriberPort"))
            {
                pcrRq.SubscriberPort = null;
            }
            else if (pcrRq.SubscriberPort == null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.SubscriberPort));
            }
        }

        /// <summary>
        /// The accessory IP is always derived from a non-empty subscriber IP through
        /// GenerateRelatedIP, overwriting any accessory value from the CSV. When the subscriber IP
        /// is empty, a blank column also ignores the accessory IP. A deleted subscriber IP clears
        /// the accessory IP to null instead.
        /// </summary>
        private static void ValidateAccessoryIp(ImportMatrixRadioFromCSVRequest pcrRq, bool isIgnoreSubscriberIP)
        {
            if (!string.IsNullOrEmpty(pcrRq.SubscriberIP))
            {
                pcrRq.AccessoryIP = Utility.GenerateRelatedIP(pcrRq.SubscriberIP);
            }
            else
            {
                if (isIgnoreSubscriberIP)
                {
                    pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.AccessoryIP));
                    pcrRq.AccessoryIP = null;
                }
                else
                {
                    pcrRq.AccessoryIP = null;
                }
            }
        }

        private static void ValidateCodeplugPassword(Radio existedRadio, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            // The codeplug password column is applied only to radios not yet stored; for an
            // existing radio it is ignored even when filled in.
            if (string.IsNullOrEmpty(pcrRq.CodeplugPassword) || existedRadio != null)
            {
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.CodeplugPassword));
            }
        }

        private static void ValidatePasswordSettings(Radio existedRadio, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            // Only existing radios with both a current and a working codeplug get password-setting
            // checks; new radios keep the imported values as they are.
            if (existedRadio?.CurrentCodeplug == null || existedRadio.WorkingCodeplug == null)
            {
                return;
            }

            // Null is turned into the empty string so the comparison below treats a blank column
            // as an empty password.
            if (string.IsNullOrEmpty(pcrRq.CodeplugPassword))
            {
                pcrRq.CodeplugPassword = string.Empty;
            }

            // A password that matches the current codeplug allows the password settings to be
            // applied. Without per-device passwords or a new password, the new password is dropped
            // and the policy falls back to Nomadic.
            if (string.Equals(pcrRq.CodeplugPassword, existedRadio.CurrentCodeplug.CodeplugPassword))
            {
                if (!pcrRq.PasswordPerDevice || string.IsNullOrEmpty(pcrRq.NewCodeplugPassword))
                {
                    pcrRq.NewCodeplugPassword = null;
                    pcrRq.PasswordPolicy = (int)PCRPasswordPolicy.Nomadic;
                }
            }
            else
            {
                // On a mismatch, all three password settings are ignored. The radio still imports,
                // but a warning is set when the stored current password is empty and the requested
                // settings differ from the working codeplug.
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.PasswordPerDevice));
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.NewCodeplugPassword));
                pcrRq.IgnoreColumns.Add(PropertyHelper.GetPropertyName(() => pcrRq.PasswordPolicy));
                if (string.IsNullOrEmpty(existedRadio.CurrentCodeplug.CodeplugPassword) && AreDifferentPasswords(existedRadio, pcrRq))
                {
                    pcrRq.WarningMsg = Resources.ReadWritePasswordInvalid;
                }
            }
        }

        private static bool AreDifferentPasswords(Radio existedRadio, ImportMatrixRadioFromCSVRequest pcrRq)
        {
            // Any one of the three settings differing is enough; object Equals compares
            // PasswordPerDevice by value, including when it is boxed.
            return !Equals(pcrRq.PasswordPerDevice, existedRadio.WorkingCodeplug.PasswordPerDevice) ||
                   !string.Equals(pcrRq.NewCodeplugPassword, existedRadio.WorkingCodeplug.CodeplugPassword) ||
                   pcrRq.PasswordPolicy != (int)((MatrixCodeplug)existedRadio.WorkingCodeplug).PasswordPolicy;
        }

        protected override ImportRadioFromCSVRequest CreateImportCSVRequest()
        {
            return new ImportMatrixRadioFromCSVRequest();
        }

        protected override int ConvertPasswordPolicy(string value)
        {
            // Substring matching checked in the order Simple, Official, Nomadic, so the first name
            // contained in the text wins. For example, "Official policy" gives Official, and text
            // containing none of them gives -1.
            if (value.Contains(PCRPasswordPolicy.Simple.ToString()))
            {
                return (int)PCRPasswordPolicy.Simple;
            }

            if (value.Contains(PCRPasswordPolicy.Official.ToString()))
            {
                return (int)PCRPasswordPolicy.Official;
            }

            if (value.Contains(PCRPasswordPolicy.Nomadic.ToString()))
            {
                return (int)PCRPasswordPolicy.Nomadic;
            }

            return -1;
        }

        protected override bool IsFiveToneIdFormatValid(Radio existedRadioClone)
        {
            // The value is read from the clone's working codeplug, so it checks the value that
            // import produced rather than the raw CSV text.
            string fiveToneId = (existedRadioClone.WorkingCodeplug as MatrixCodeplug).FiveToneId;
            const int Maxlength = 8;
            // Accepts 1 to 8 hexadecimal digits in either case: "1a2B" passes, "12G4" fails on the
            // G, and "123456789" fails on length.
            Regex regex = new Regex(@"^[0-9a-fA-F]{1,8}$");
            if (string.IsNullOrEmpty(fiveToneId))
            {
                return true;
            }

            if (fiveToneId.Length > Maxlength || !regex.IsMatch(fiveToneId))
            {
                return false;
            }

            return true;
        }

        protected override void ValidateRadioWithGeneralPackage(Radio existedRadio)
        {
            base.ValidateRadioWithGeneralPackage(existedRadio);
            // A missing product family becomes 0, which matches neither allowed family and so
            // leads to the exception below.
            var productFamily = existedRadio.ProductFamily.GetValueOrDefault();
            // Rejects the radio unless it is one of the two listed families, has a working
            // codeplug, and has a codeplug version that is not ordinally below "10.05.00". The
            // comparison is character by character, so "10.04.99" is rejected and "10.05.01"
            // accepted.
            if ((productFamily != (int)RadioProductFamily.PCRFlexR2 && productFamily != (int)RadioProductFamily.PCRFlex2)
                || existedRadio.WorkingCodeplug == null
                || string.Compare("10.05.00", existedRadio.WorkingCodeplug.CodeplugVersion, StringComparison.Ordinal) > 0)
            {
                throw new Legacy::LegacyCommonException(Legacy::CommonErrorCode.RadioWaveConfigurationNotSupported);
            }
        }

        protected override bool CheckIsNeedUpdated(ImportRadioFromCSVRequest radioRq, Radio existedRadio)
        {
            var pcrRq = radioRq as ImportMatrixRadioFromCSVRequest;

            // Any change found by the base comparison ends the check early, before the family
            // fields are examined.
            var result = base.CheckIsNeedUpdated(radioRq, existedRadio);
            if (result)
            {
                return true;
            }

            // A null UUID in the request means no change was asked for, not that the value should
            // be cleared.
            if (pcrRq.IPProgramSystemUuid != null && pcrRq.IPProgramSystemUuid != existedRadio.IPProgramSystemUuid)
            {
                return true;
            }

            // Without a MatrixCodeplug working configuration there is nothing to compare against,
            // so any radio ID, CAI or IP value in the row counts as an update.
            if (!(existedRadio.WorkingCodeplug is MatrixCodeplug existWorkingCodeplug))
            {
                if (HasRadioIdOrCai(pcrRq))
                {
                    result = true;
                }
            }
            else
            {
                result = CheckIsNeedUpdatedWorkingConfiguraiton(pcrRq, existWorkingCodeplug);
            }

            return result;
        }

        private static bool HasRadioIdOrCai(ImportMatrixRadioFromCSVRequest pcrRq)
        {
            // Also counts a non-empty subscriber or accessory IP as data to write.
            if (pcrRq.RadioId != null || pcrRq.CAI != null || !string.IsNullOrEmpty(pcrRq.SubscriberIP))
            {
                return true;
            }

            return !string.IsNullOrEmpty(pcrRq.AccessoryIP);
        }

        private static bool CheckIsNeedUpdatedWorkingConfiguraiton(ImportMatrixRadioFromCSVRequest pcrRq, MatrixCodeplug workingCodeplug)
        {
            // Stored IPs are trimmed so that surrounding whitespace in the database does not show
            // up as a change.
            string existSubscriberIP = workingCodeplug.SubscriberIP;
            if (workingCodeplug.SubscriberIP != null)
            {
                existSubscriberIP = workingCodeplug.SubscriberIP.Trim();
            }

            string existAccessoryIP = workingCodeplug.AccessoryIP;
            if (workingCodeplug.AccessoryIP != null)
            {
                existAccessoryIP = workingCodeplug.AccessoryIP.Trim();
            }

            // Short-circuits on the first field found to differ, in the order shown.
            return IsRadioIdUpdated(pcrRq, workingCodeplug)
                   || IsCaiUpdated(pcrRq, workingCodeplug)
                   || IsFiveToneIdUpdated(pcrRq, workingCodeplug)
                   || IsSubscriberIpUpdated(pcrRq, existSubscriberIP)
                   || IsAccessoryIpUpdated(pcrRq, existAccessoryIP)
                   || AreDeviceCertificatesUpdated(pcrRq, workingCodeplug);
        }

        private static bool IsRadioIdUpdated(ImportMatrixRadioFromCSVRequest pcrRq, MatrixCodeplug workingCodeplug)
        {
            // Counts as changed only when the value differs and the column was not ignored; lifted
            // nullable != treats null against a stored number as different.
            return pcrRq.RadioId != workingCodeplug.RadioId && !pcrRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => pcrRq.RadioId));
        }

        private static bool IsCaiUpdated(ImportMatrixRadioFromCSVRequest pcrRq, MatrixCodeplug workingCodeplug)
        {
            return pcrRq.CAI != workingCodeplug.CAI && !pcrRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => pcrRq.CAI));
        }

        private static bool IsFiveToneIdUpdated(ImportMatrixRadioFromCSVRequest pcrRq, MatrixCodeplug workingCodeplug)
        {
            return pcrRq.FiveToneId != workingCodeplug.FiveToneId && !pcrRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => pcrRq.FiveToneId));
        }

        private static bool IsSubscriberIpUpdated(ImportMatrixRadioFromCSVRequest pcrRq, string existedSubscriberIP)
        {
            // Null and empty are treated alike on both sides, so a cleared IP matches a stored
            // empty one.
            return (pcrRq.SubscriberIP ?? string.Empty) != (existedSubscriberIP ?? string.Empty) &&
                   !pcrRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => pcrRq.SubscriberIP));
        }

        private static bool IsAccessoryIpUpdated(ImportMatrixRadioFromCSVRequest pcrRq, string existedAccessoryIP)
        {
            return (pcrRq.AccessoryIP ?? string.Empty) != (existedAccessoryIP ?? string.Empty) &&
                   !pcrRq.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => pcrRq.AccessoryIP));
        }

        private static bool AreDeviceCertificatesUpdated(ImportMatrixRadioFromCSVRequest pcrRq, MatrixCodeplug workingCodeplug)
        {
            // Certificates are paired by friendly name. Imported ones with no stored match, and
            // stored ones with no imported match, never count as a change. A null or empty
            // imported list always returns false.
            if (pcrRq.PCRDeviceCertificates != null && pcrRq.PCRDeviceCertificates.Any())
            {
                var joinedList = pcrRq.PCRDeviceCertificates.Join(
                    workingCodeplug.PCRDeviceCertificates,
                    importedCert => importedCert.DCI_CERTIFICATEFRIENDLYNAME,
                    existingCert => existingCert.DCI_CERTIFICATEFRIENDLYNAME,
                    (importedCert, existingCert) => new Tuple<ImportPCRDeviceCertificateFromCSVRequest, PCRDeviceCertificate>(importedCert, existingCert));

                if (ExistsDifference(joinedList))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool ExistsDifference(IEnumerable<Tuple<ImportPCRDeviceCertificateFromCSVRequest, PCRDeviceCertificate>> joinedList)
        {
            // Uses ordinal, case-sensitive comparisons. The stored renewal period is formatted
            // with the invariant culture so it can be compared as text with the imported string.
            return joinedList.Any(pair => !(string.Equals(pair.Item1.DCI_CAIDENTIFIER, pair.Item2.DCI_CAIDENTIFIER) &&
                                            string.Equals(pair.Item1.DCI_CHALLENGEPASSWORD, pair.Item2.DCI_CHALLENGEPASSWORD) &&
                                            string.Equals(pair.Item1.DCI_COMMONNAME, pair.Item2.DCI_COMMONNAME) &&
                                            string.Equals(pair.Item1.DCI_COUNTRYNAME, pair.Item2.DCI_COUNTRYNAME) &&
                                            string.Equals(pair.Item1.DCI_EMAILADDRESS, pair.Item2.DCI_EMAILADDRESS) &&
                                            string.Equals(pair.Item1.DCI_FINGERPRINT, pair.Item2.DCI_FINGERPRINT) &&
                                            string.Equals(pair.Item1.DCI_FULLURLOFSCEP, pair.Item2.DCI_FULLURLOFSCEP) &&
                                            string.Equals(pair.Item1.DCI_GUID, pair.Item2.DCI_GUID) &&
                                            string.Equals(pair.Item1.DCI_LOCALITY, pair.Item2.DCI_LOCALITY) &&
                                            string.Equals(pair.Item1.DCI_ORGANIZATION, pair.Item2.DCI_ORGANIZATION) &&
                                            string.Equals(pair.Item1.DCI_ORGANIZATIONUNIT, pair.Item2.DCI_ORGANIZATIONUNIT) &&
                                            string.Equals(pair.Item1.DCI_RENEWALPERIOD, pair.Item2.DCI_RENEWALPERIOD.ToString(CultureInfo.InvariantCulture)) &&
                                            string.Equals(pair.Item1.DCI_RENEWSTRATEGY, pair.Item2.DCI_RENEWSTRATEGY) &&
                                            string.Equals(pair.Item1.DCI_RSAKEYSIZE, pair.Item2.DCI_RSAKEYSIZE) && string.Equals(pair.Item1.DCI_SIGNATUREHASHALGORITHM, pair.Item2.DCI_SIGNATUREHASHALGORITHM) &&
                                            string.Equals(pair.Item1.DCI_STATE, pair.Item2.DCI_STATE)));
        }

        /// <summary>
        /// Handles the literal "N/A" in three columns by putting in fixed default values. It
        /// returns true only when a reset happened, and false for other fields, other values or
        /// another request type.
        /// </summary>
        protected override bool ResetToDefault(ImportRadioFromCSVRequest req, string fieldName, string value)
        {
            bool result = false;
            if (req is ImportMatrixRadioFromCSVRequest pcrRadioRq)
            {
                switch (fieldName)
                {
                    case "RadioId":
                        if ("N/A".Equals(value))
                        {
                            pcrRadioRq.RadioId = 1;
                            result = true;
                        }

                        break;
                    case "SubscriberIP":
                        if ("N/A".Equals(value))
                        {
                            pcrRadioRq.SubscriberIP = "192.168.10.1";
                            result = true;
                        }

                        break;
                    case "CAI":
                        if ("N/A".Equals(value))
                        {
                            pcrRadioRq.CAI = 12;
                            result = true;
                        }

                        break;
                    default:
                        break;
                }
            }

            return result;
        }
    }
}
