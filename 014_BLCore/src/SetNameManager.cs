/*
 * Checks that a proposed SetName value is non-blank and unique among sibling records; fields with
 * any other name always pass. Existing non-empty SetName values are gathered into a static set and
 * searched: the record's own set when it is not nested, or else the same-named child set under
 * each record of the parent set.
 */
using System.Collections.Generic;

namespace BL.Core
{
    /// <summary>
    /// Contains the business logic of set name field.
    /// </summary>
    public static class SetNameManager
    {
        private const string ConstSetName = "SetName";

        private static readonly HashSet < string > _distValueList = new HashSet<string>();

        /// <summary>
        /// Pre check set name. record and recordset have no effect.
        /// </summary>
        /// <returns><c>true</c>, if set name was pre checked, <c>false</c> otherwise.</returns>
        /// <param name="setNameField">Set name field.</param>
        /// <param name="newValue">New value.</param>
        public static bool PreCheckSetName ( Interface.IStrField setNameField, string newValue )
        {
            if ( setNameField.Name != ConstSetName )
            {
                return true;
            }

            if ( string.IsNullOrEmpty ( newValue ) )
            {
                return false;
            }

            // Whitespace-only values such as "  " are refused too.
            if ( string.IsNullOrWhiteSpace ( newValue ) )
            {
                return false;
            }

            var record = setNameField.Parent as Interface.IRecord;

            if ( record.RecSet.RecSetType != Interface.SetType.Nested )
            {
                GetDistinctSetName ( ( record.RecSet as BLRecSet ).recArray,ConstSetName, _distValueList );

                // With existing names A and B, newValue B gives false and C gives true; the edited
                // record's own current name counts too.
                if ( _distValueList.Contains ( newValue ) )
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // Nested sets: any sibling child set holding the value rejects it, checked one parent
            // record at a time.
            foreach ( var rec in ( ( record.RecSet.RecSet ) as BLRecSet ).recArray )
            {
                GetDistinctSetName ( ( rec.GetChild ( record.RecSet.Name ) as BLRecSet ).recArray, ConstSetName, _distValueList );

                if ( _distValueList.Contains ( newValue ) )
                {
                    return false;
                }
            }

            return true;
        }

        private static void GetDistinctSetName ( IList < BLRecord > recordList, string keyField, HashSet < string > distValueList )
        {
            // Clears first because the set is a static buffer reused by every call.
            distValueList.Clear ();

            foreach ( var rec in recordList )
            {
                var keyValue = ( rec.GetField ( ConstSetName ) as Interface.IStrField ).Value;

                if ( string.IsNullOrEmpty ( keyValue ) == false )
                {
                    distValueList.Add ( keyValue );
                }
            }
        }
    }
}
