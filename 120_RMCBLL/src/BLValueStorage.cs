/*
 * Serializable holders pair a full name with any object value, gathered in a list the constructor
 * creates empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace RMCBLL
{
    [Serializable]
    public class BLFieldValueElement
    {
        public string FullName { get; set; }
        public Object FieldValue { get; set; }
    }
    [Serializable]
    public class BLValueStorage
    {
        /// <summary>
        /// Public field, so callers add to it directly; nothing stops two entries sharing a
        /// FullName.
        /// </summary>
        public List<BLFieldValueElement> BLFieldValueElementList;
        public BLValueStorage()
        {
            BLFieldValueElementList = new List<BLFieldValueElement>();
        }
    }
}
