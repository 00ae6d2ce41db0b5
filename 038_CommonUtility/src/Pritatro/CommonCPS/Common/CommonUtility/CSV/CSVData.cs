/*
 * Holds CSV field groups as a list and finds the group whose sub-fields include a primary field
 * with a given value. It also collects validation messages per message type as typed lists.
 */
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    /// <summary>
    /// CSV Data. 
    /// </summary>
    [Serializable]
    public sealed class CsvData : List<CsvField>
    {
        /// <summary>
        /// The primary Field name
        /// </summary>
        public string PrimaryField { get; set; }

        /// <summary>
        /// Each message type maps to a List&lt;T&gt; created on its first add, so later adds for
        /// that type must use the same T.
        /// </summary>
        public Dictionary<CsvDataReturnMessageType, object> ValidateMessages = new Dictionary<CsvDataReturnMessageType, object>();

        /// <summary>
        /// Get the primary Field based on the primary value
        /// </summary>
        public CsvField GetCsvRecordByPrimaryKey(string setName)
        {
            // Groups are checked in list order, so when several hold the same primary value the
            // first one wins. Null means no group matched.
            foreach (var csvField in this)
            {
                if (csvField.GetCsvRecordByPrimaryKey(setName) != null)
                    return csvField;
            }
            return null;
        }

        public void AddValidationMessageAsList<T>(CsvDataReturnMessageType csvDataReturnMessageType, T value, bool repeat = false)
        {
            if (!ValidateMessages.ContainsKey(csvDataReturnMessageType))
            {
                ValidateMessages.Add(csvDataReturnMessageType, new List<T> { value });
            }
            else
            {
                var list = ValidateMessages[csvDataReturnMessageType] as List<T>;

                // Unless repeat is true, a value already in the list (found with IndexOf, so by
                // Equals) is not added a second time.
                if (!repeat && list.IndexOf(value) > -1)
                    return;
                list.Add(value);
            }
        }
    }
}
