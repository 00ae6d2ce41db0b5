/*
 * Validation for white-listed app records. A set-level rule reports every record whose label, ID,
 * version and hash all equal those of an earlier record. A field-level rule rejects any of those
 * four fields when it is null or empty.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using RFResourceRepository;
using System.Collections.Generic;
using System.Text;

namespace TELTERA.RadioFeatures.Constraints.WhiteList
{
    /// <summary>
    /// White list constraint definitions.
    /// </summary>
    [ConstraintSettingClass("WhiteApp", ConstraintLevel.Node)]
    public static class WhiteList_Internal
    {
        [HostNode("Valid", "RecSet")]
        [ReferSet("WhiteApp")]
        public static bool conWhiteListFileValidity(INode self)
        {
            IRecSet whiteSettingsRecSet = self as IRecSet;
            StringBuilder errMsgs = new StringBuilder();

            //Used to store the whitelist detailed attribute information of each record as Key, and store the corresponding position as Value
            Dictionary<string, string> apkDatails = new Dictionary<string, string>();
            string errMsg = "";
            string position = "";
            foreach (IRecord record in whiteSettingsRecSet)
            {
                // Positions are one-based in messages, so RecNum 0 appears as "1".
                string apkPos = record.RecNum + 1 + "";
                string label = (record.GetField("TELTERAWhiteListLabel") as IStrField).Value;
                string id = (record.GetField("TELTERAWhiteListID") as IStrField).Value;
                string version = (record.GetField("TELTERAWhiteListVersion") as IStrField).Value;
                string hash = (record.GetField("TELTERAWhiteListHash") as IStrField).Value;
                // The four values joined by spaces form the duplicate key. Only the first
                // occurrence's position is stored, so if records 1, 3 and 5 are identical, both
                // later ones are reported against position 1.
                var apkDatail = label + " " + id + " " + version + " " + hash;

                if (apkDatails.TryGetValue(apkDatail, out position))
                {
                    errMsg = string.Format(RFResources.WhiteList_Already_Exists_MSG, position, apkPos);
                    errMsgs.AppendLine(errMsg);
                }
                else
                {
                    apkDatails.Add(apkDatail, apkPos);
                }
            }

            // All duplicate messages are sent as one DUPLICATE_APK_CODE error, with the
            // accumulated text's final character dropped.
            if (errMsgs.Length > 0)
            {
                self.SendInvalidError(CPSErrorCodes.DUPLICATE_APK_CODE, new string[] { errMsgs.ToString().Substring(0, errMsgs.Length - 1) });
                return false;
            }

            return true;
        }

        [HostNode("Valid", "TELTERAWhiteListLabel")]
        [HostNode("Valid", "TELTERAWhiteListID")]
        [HostNode("Valid", "TELTERAWhiteListVersion")]
        [HostNode("Valid", "TELTERAWhiteListHash")]
        [ReferSet("WhiteApp")]
        public static bool conWhiteListLabelValidity(INode self)
        {
            IStrField labelSF = self as IStrField;

            if (string.IsNullOrEmpty(labelSF.Value))
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_VALUE_EMPTY);
                return false;
            }

            return true;
        }
    }
}
