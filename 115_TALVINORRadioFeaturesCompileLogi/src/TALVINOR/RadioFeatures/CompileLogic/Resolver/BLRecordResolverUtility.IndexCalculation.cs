using System;
using System.Linq;
using BL.Utility;
using BL.Core.Interface;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    /// <summary>
    /// class for common utility methods of default getter resolver
    /// </summary>
    class BLRecordResolverUtility
    {
        /// <summary>
        /// Calculate list element Index by it's (multiple instance)parent record
        /// </summary>
        /// <param name="topSet">the top sets which belongs the element </param>
        /// <param name="setName"> the element name </param>
        /// <param name="setUuid"> the element uuid which to be search </param>
        /// <returns>the index of element in top set</returns>
        internal static int CalculateIndexByMultipleInstanceParent(IRecSet topSet, String setName, String setUuid)
        {
            // Starts at -1 so that the first element found gets index 0; the count runs on across
            // all top records, so the result is a flat position over every parent instance.
            int index = -1;

            foreach (IRecord topRec in topSet)
            {
                foreach (IRecord s in topRec.GetRecSetFromSelf(setName))
                {
                    index++;
                    if (s.UUID == setUuid)
                    {
                        return index;
                    }
                }
            }
            // When the uuid is not found this returns the total element count minus one, which
            // equals the last index, and -1 when there are no elements at all.
            return index;
        }

        /// <summary>
        /// Calculate list element Index by it's reference index
        /// </summary>
        /// <param name="cpRec">Location of referring list element</param>
        /// <param name="index">Referred list element index</param>
        internal static int CalculateIndexByRefer(ICPRecord cpRec, int index)
        {
            int indexTmp = 0;
            ICPDocument doc = cpRec.Parent.Parent as ICPDocument;
            IshItemName trkReferValue = (IshItemName)cpRec["TrkPerGeneralSystem_A9237"].CPValue;

            // Only records that refer to the same trunking system count; each earlier matching
            // record shifts the index by the size of its referred list. For example, two earlier
            // matches with lists of 3 and 5 entries and an index of 2 give 10.
            foreach (ICPRecord cpRecTmp in doc["TRK_PER_CMP_TYPE"])
            {
                if ((IshItemName)cpRecTmp["TrkPerGeneralSystem_A9237"].CPValue == trkReferValue)
                {
                    if (cpRecTmp == cpRec)
                    {
                        // Returns as soon as the current record is reached, so only matching
                        // records that come before it add to the shift.
                        return indexTmp + index;
                    }

                    //When not the current instance keep calculating the index shift of referred zones
                    int tpagTgRefId = ((IshItemName)cpRecTmp["TRKP_TPAGTGFLITEM"].CPValue).Id;

                    // The referred list is looked up by the Ish id taken from this record's
                    // TRKP_TPAGTGFLITEM value.
                    var refZnCpRecTmp = doc["TRK_PER_AG_TG_FS_LIST_TYPE"].GetCPRecordByIshID(tpagTgRefId);

                    indexTmp += refZnCpRecTmp.CPListEntries.Count();
                }
            }

            // Reached only when cpRec is not among the TRK_PER_CMP_TYPE records that share its
            // trunking system reference.
            throw new Exception("internal Error");
        }
    }
}
