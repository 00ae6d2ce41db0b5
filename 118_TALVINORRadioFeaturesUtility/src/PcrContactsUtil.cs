/*
 * Static facade for contact checks and for finding which embedded call set a reference field
 * points at. Each method forwards to a shared IPcrContactsUtility, which is built as
 * PcrContactsUtility on first read of Utility and can be replaced through its setter, so every
 * later call uses the replacement.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class PcrContactsUtil
    {
        public static IPcrContactsUtility Utility
        {
            get
            {
                if (_utility == null)
                {
                    lock (_lockObj)
                    {
                        if (_utility == null)
                        {
                            _utility = new PcrContactsUtility();
                        }
                    }
                }

                return _utility;
            }

            set
            {
                lock (_lockObj)
                {
                    _utility = value;
                }
            }
        }

        private static IPcrContactsUtility _utility;

        private static readonly object _lockObj = new object(); 

        #region public methods
        public static bool IsEmptyContact(IRecord contact)
        {
            return Utility.IsEmptyContact(contact);
        }

        public static bool IsMinPoolValid(IRecSet contacts, string callSetName)
        {
            return Utility.IsMinPoolValid(contacts, callSetName);
        }

        /// <summary>
        /// Declared as an extension on IRecSet, so it can be written as
        /// callSet.CheckUniqueTypeValid(...).
        /// </summary>
        public static bool CheckUniqueTypeValid(this IRecSet callSet, string callSetName, string callTypeField, string callTypeKey)
        {
            return Utility.CheckUniqueTypeValid(callSet, callSetName, callTypeField, callTypeKey);
        }

        public static IRecSet GetRefferedCallSet(IRefField field)
        {
            return Utility.GetRefferedCallSet(field);
        }

        /// <summary>
        /// Null optional helpers are passed on unchanged, and the default implementation creates
        /// its own comparison and field-value helpers when it needs them.
        /// </summary>
        public static string GetRefferedCallSetName(
            IRefField field,
            IChannelTypeComparison channelTypeComparison = null,
            IFieldValueRelatedUtility fieldValueRelatedUtility = null)
        {
            return Utility.GetRefferedCallSetName(field, channelTypeComparison, fieldValueRelatedUtility);
        }

        #endregion public methods
    }
}
