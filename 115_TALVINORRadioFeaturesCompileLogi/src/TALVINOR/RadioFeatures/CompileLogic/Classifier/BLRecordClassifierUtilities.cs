using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    /// <summary>
    /// This class contains the implementations of utility methods
    /// to be used while classifying Blocking Level data records.
    /// </summary>
    internal class BLRecordClassifierUtilities
    {        
        /// <summary>
        /// This method returns the Matching record for a given set name 
        /// from the given Blocking Level Data Record collection List.
        /// </summary>
        /// <param name="blRecords">Blocking Level Data Records</param>
        /// <param name="setNameList">Poly Ranges</param>
        /// <returns></returns>
        internal static IRecord GetMatchedBLRecordForPolySet(List<IRecord> blRecords, string[] setNameList)
        {
            // Records are scanned in list order and the first match wins, so when several records
            // share a matching parent set name, the earliest one in blRecords is returned.
            foreach (IRecord record in blRecords)
            {
                // Contains here is the LINQ extension on the array, using ordinal, case-sensitive
                // string equality; a null entry in setNameList matches a parent whose Name is
                // null.
                if (setNameList.Contains(record.Parent.Name))
                {
                    return record;
                }      
            }

            // Null means no record's parent set name matched, including when blRecords or
            // setNameList is empty.
            return null;
        }

        /// <summary>
        /// This method returns the Matching record for a given set name 
        /// from the given Blocking Level Data Record collection List.
        /// </summary>
        /// <param name="blRecords">Blocking Level Data Records</param>
        /// <param name="setName">Poly Range</param>
        /// <returns></returns>
        internal static IRecord GetMatchedBLRecordBySetName(List<IRecord> blRecords, string setName)
        {
            foreach (IRecord record in blRecords)
            {
                // String == is ordinal and case-sensitive, so "A" does not match "a".
                if (setName == record.Parent.Name)
                {
                    return record;
                }

            }

            return null;
        }
    }
}
