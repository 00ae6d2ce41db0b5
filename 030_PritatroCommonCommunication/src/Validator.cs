using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonCommunicationError;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Checks a PBA's validation fields and infos against the radio before it is written.
    /// </summary>
    internal static class Validator
    {
        /// <summary>
        /// The items that hold the validation fields.
        /// </summary>
        public static IEnumerable<IshHeader> GetValidateItemsToRead(List<ValidationField> fields)
        {
            if (fields == null)
            {
                return Enumerable.Empty<IshHeader>();
            }
            return fields.Select(f => new IshHeader(f.PartitionID, f.BlockType, f.BlockID)).Distinct().ToList();
        }

        /// <summary>
        /// Each field's Content must equal the radio item's bytes from OffsetInBits / 8 on (its
        /// length rounded up to whole bytes). A field whose item the radio lacks passes only with
        /// BypassMissing.
        /// </summary>
        public static void ValidateFields(List<ValidationField> fields, IshItemCollection radioItems)
        {
            foreach (ValidationField field in fields)
            {
                IshItem item;
                if (!radioItems.TryGetValue(new IshHeader(field.PartitionID, field.BlockType, field.BlockID), out item) || item.Data == null)
                {
                    if (field.BypassMissing)
                    {
                        continue;
                    }
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.WriteValidationFailed,
                        string.Format("item {0}/{1}/{2} missing", field.PartitionID, field.BlockType, field.BlockID));
                }

                int offset = (int)(field.OffsetInBits / 8);
                int length = (int)((field.LengthInBits + 7) / 8);
                byte[] content = field.Content ?? new byte[0];
                bool equal = offset + length <= item.Data.Length && content.Length == length;
                for (int i = 0; equal && i < length; i++)
                {
                    equal = item.Data[offset + i] == content[i];
                }
                if (!equal)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.WriteValidationFailed,
                        string.Format("item {0}/{1}/{2} at bit {3}", field.PartitionID, field.BlockType, field.BlockID, field.OffsetInBits));
                }
            }
        }

        /// <summary>
        /// Each info names a property of the radio's device info (e.g. SoftwareVersion) whose
        /// value must be at least the info's value by the comparer. Infos naming no property of
        /// this radio are not checked.
        /// </summary>
        public static void ValidateInfos(List<ValidationInfo> infos, ExtendedDeviceInfo deviceInfo, IComparer comparer)
        {
            foreach (ValidationInfo info in infos)
            {
                PropertyInfo property = info.ID == null ? null : deviceInfo.GetType().GetProperty(info.ID, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || property.PropertyType != typeof(string))
                {
                    continue;
                }
                var radioValue = (string)property.GetValue(deviceInfo, null);
                if (comparer.Compare(radioValue, info.Value) < 0)
                {
                    throw new CommonCommunicationException(CommonCommunicationErrorCode.WriteValidationFailed,
                        string.Format("{0} {1} is below {2}", info.ID, radioValue, info.Value));
                }
            }
        }
    }
}
