/*
 * Two visitors for embedded record sets. The first trims or pads the listed sets to their MinNum;
 * the second only collects sets newer than the document's codeplug version, for the caller to
 * handle. Which sets get fixed up comes from the FixupMinNumInvalidSets setting for the document's
 * product line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Service.Helper;
using BL.Utility;
using BL.Constructor.Attribute;

using BL.Core.Interface;
using BL.Compile.Definitions;

namespace BL.Compile.Service.BLVisitors
{
    class AppendRecordsForLabtoolSetVisitor : Visitor
    {
        #region Override virtual methods
        public override void VisitRecSetHeader(IRecSet set)
        {
            if (BLPathHelper.IsEmbeddedRecSet(set) && IsNeededtoFixup(set))
            {
                // With MinNum 4 and TotalNum 1 the result is 3, so three records are appended with
                // child sets. With MinNum 2 and TotalNum 5 it is -3, so the loop deletes the last
                // record three times.
                int needRecordCount = set.MinNum - set.TotalNum;

                if (needRecordCount > 0)
                {
                    set.AppendRecordsWiChildSet(needRecordCount);
                }
                else if (needRecordCount < 0)
                {
                    for (int i = needRecordCount; i < 0; i++)
                    {
                        // Guard so deletion stops if the set runs empty.
                        if (set.TotalNum > 0)
                        {
                            set.DelRecord(set[set.TotalNum - 1]);
                        }
                    }
                }
            }
        }

        internal static bool IsNeededtoFixup(IRecSet recset)
        {
            List<FixupSetDesc> fixupMinNumInvalidSets
                = RecsetSetting.GetRecsetSettings(Extension.Convert(recset.Document.ProductLine)).FixupMinNumInvalidSets;
            // A null or empty setting list means no set is fixed up.
            if (fixupMinNumInvalidSets == null || !fixupMinNumInvalidSets.Any())
            {
                return false;
            }

            return fixupMinNumInvalidSets.Exists(x => x.RecsetName == recset.Name);
        }

        #endregion
    }

    class AppendRecordsForNewSetVisitor : Visitor
    {
        public List<IRecSet> Need2AppendRecordsForNewSet { get; } = new List<IRecSet>();

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (BLPathHelper.IsEmbeddedRecSet(set))
            {
                string containerVersion = set.Document.CodeplugVersion;
                // A set counts as new when CompareVersion rates its OriginalVersion above the
                // document's CodeplugVersion. The list is only filled here, never acted on.
                if (GlobalUtility.CompareVersion(set.OriginalVersion, containerVersion) > 0)
                {
                    Need2AppendRecordsForNewSet.Add(set);
                }
            }
        }
    }
}
