/*
 * Index helpers that turn positions spread over several sets or records into one flat index.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    internal sealed class CpRecordResolverUtility
    {
        /// <summary>
        /// Adds up the sizes of the top-level sets listed before the record's parent set. With
        /// ["A","B","C"] holding 4, 2 and 5 records, a record in C gets offset 6; a parent set not
        /// in the array gets the total of all the sets.
        /// </summary>
        public static int GetCPIndexOffsetForPolySet(IRecord rec, string[] setArray)
        {
            int offset = 0;
            foreach(string setName in setArray)
            {
                if (setName == rec.Parent.Name)
                    break;

                offset += rec.Document.Root.GetRecSetOfTopLevel(setName).Count();
            }
            return offset;
        }

        internal bool FindItems(string[] items, string[] array)
        {
            return array.Any(it => items.Contains(it));
        }

        /// <summary>
        /// Walks the block's records up to the entry's own record, adding each earlier record's
        /// entry count. With 3 and 5 entries before it, entry index 2 gives 10. The entry's
        /// great-grandparent must be the ICPDocument.
        /// </summary>
        internal static int GetAbsIndexForCPListEntry(ICPListEntry cpLstEntry, string blockName)
        {
            int ret = 0;
            var blockType = (cpLstEntry.Parent.Parent.Parent as ICPDocument)[blockName];
            foreach (ICPRecord rec in blockType)
            {
                if (rec == cpLstEntry.Parent as ICPRecord)
                {
                    ret += cpLstEntry.Index;
                    break;
                }
                else
                {
                    ret += rec.CPListEntries.Count;
                }
            }
            return ret;
        }
    }
}
