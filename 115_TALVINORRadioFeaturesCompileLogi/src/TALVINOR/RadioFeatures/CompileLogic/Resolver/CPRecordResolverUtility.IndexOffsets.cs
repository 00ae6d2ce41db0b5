/*
 * Turns a record's position within one of several groups into a single running offset across all
 * the groups. The first method adds up the record counts of the sets listed before the record's
 * parent set. The other adds up the list-entry counts of the records before an entry's parent
 * record, then adds the entry's own index.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using TALVINOR.ModelTiering.Special;
using TALVINOR.RadioFeatures.CompileLogic.Const;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    internal sealed class CPRecordResolverUtility
    {
        public static int GetCPIndexOffsetForPolySet(IRecord rec, string[] setArray)
        {
            var index = 0;
            foreach(var item in setArray)
            {
                if (item == rec.Parent.Name) break;
                // If the parent's name is not in setArray, the counts of every listed set are
                // summed. Example: sets A(3), B(2), parent in C gives 5.
                index += rec.Document.Root.GetRecSetOfTopLevel(item).Count();
            }
            return index;
        }

        internal static int IndexOf(string item, string[] array)
        {
            return Array.IndexOf(array, item);
        }

        internal bool FindItems(string[] items, string[] array)
        {
            return array.Any(it => items.Contains(it));
        }

        internal static int GetAbsIndexForCPListEntry(ICPListEntry cpLstEntry, string blockName)
        {
            var mainCPBlockType = (cpLstEntry.Parent.Parent.Parent as ICPDocument)[blockName];
            int result = 0;
            foreach (var item in mainCPBlockType)
            {
                if (item == cpLstEntry.Parent as ICPRecord)
                {
                    // Example: preceding records holding 2 and 4 entries, entry index 1 gives 7.
                    // If the parent record is never matched, the result is the total entry count.
                    result += cpLstEntry.Index;
                    break;
                }
                else
                {
                    result += item.CPListEntries.Count();
                }
            }
            return result;
        }
    }
}
