/*
 * Builds text identifiers for a configuration set from its record position, its preload alias
 * field values and its key field values, joined by underscores.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BLLIField = BL.Core.Interface.IField;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public static class CompareSetIdentifierBuilder
    {
        private const char SplitChar = '_';

        /// <summary>
        /// Returns an empty string when GetSetOrderStartIndexInfo gives -1 for the set type;
        /// otherwise it joins position, alias and key and leaves out empty parts. Example: UIRecNum
        /// 3, alias "Zone A" and no key give "3_Zone A".
        /// </summary>
        public static string HandlePositionField(Set set)
        {
            var index =
                RfGuiPathHandler.GetSetOrderStartIndexInfo(set.SetType);
            if (index != -1)
            {
                var sb = new StringBuilder();
                sb.Append(GetSetPosition(set));
                sb.Append(SplitChar);
                var hasAlias = HandleAliasField(set);
                if (!string.IsNullOrEmpty(hasAlias))
                {
                    sb.Append(hasAlias);
                    sb.Append(SplitChar);
                }

                var hasKey = HandleKeyField(set);
                if (!string.IsNullOrEmpty(hasKey))
                {
                    sb.Append(hasKey);
                    sb.Append(SplitChar);
                }

                // TrimEnd removes every trailing underscore, including any that end the last field
                // value itself.
                return sb.ToString().TrimEnd(SplitChar);
            }
            return string.Empty;
        }

        public static string HandleAliasField(Set set)
        {

            var aliasList = PreloadFieldsHandler.GetPreloadAliasFieldName(set.SetType);
            if (aliasList.Any())
            {
                StringBuilder sb = new StringBuilder();
                foreach (var fieldName in aliasList)
                {
                    // Each name is the Key of an entry in the preload alias list, and the BLRecord
                    // field of that name supplies the text, in list order.
                    var blField = set.BLRecord.GetField(fieldName.Key);
                    sb.Append(blField.StrValue());
                    sb.Append(SplitChar);
                }

                return sb.ToString().TrimEnd(SplitChar);
            }

            return string.Empty;
        }

        public static string HandleKeyField(Set set)
        {

            var keyList = PreloadFieldsHandler.GetPreloadKeyFieldName(set.SetType);
            if (keyList.Any())
            {
                StringBuilder sb = new StringBuilder();
                foreach (var fieldName in keyList)
                {
                    var blField = set.BLRecord.GetField(fieldName.Key);
                    sb.Append(blField.StrValue());
                    sb.Append(SplitChar);
                }

                return sb.ToString().TrimEnd(SplitChar);
            }
            else
            {
                // With no preload key names, the key is built from the set's fields whose node is
                // an IField marked IsKeyField, in field order; no such field gives an empty
                // string.
                StringBuilder sb = new StringBuilder();
                foreach (var field in set.Fields)
                {
                    if (field.Node is BLLIField && (field.Node as BLLIField).IsKeyField)
                    {
                        sb.Append((field.Node as BLLIField).StrValue());
                        sb.Append(SplitChar);
                    }
                }

                return sb.ToString().TrimEnd(SplitChar);
            }
        }

        public static string GetSetPosition(Set set)
        {
            // A set without a BLRecord reports position "0"; otherwise UIRecNum is formatted with
            // the invariant culture so the text does not vary by locale.
            if (set.BLRecord == null)
            {
                return "0";
            }

            return set.BLRecord.UIRecNum.ToString(CultureInfo.InvariantCulture);
        }
    }
}
