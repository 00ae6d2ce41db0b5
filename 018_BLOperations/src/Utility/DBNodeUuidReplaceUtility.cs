/*
 * Gives every Record under a DBNode root a new sequential GUID and rewrites reference fields that
 * point at remapped records. ReplaceGuid walks the root's direct Record children.
 * ReplaceGuidForRecord then recurses through each record's RefSet children. All of them share one
 * old-to-new map, which is returned to the caller. Within a record, the record itself and its
 * RefSet descendants are remapped before its DBRefField values, so a reference is rewritten only
 * when its target was mapped earlier in the walk.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations.Utility
{
    public static class DBNodeUuidReplaceUtility
    {
        /// <summary>
        /// Only Record children of root are visited. A root whose child list is null or empty
        /// raises ArgumentNullException rather than returning an empty map.
        /// </summary>
        public static IDictionary<Guid, Guid> ReplaceGuid(DBNode root)
        {
            var guidMapDic = new ConcurrentDictionary<Guid, Guid>();
            if (root.ChildNodesList != null && root.ChildNodesList.Any())
            {
                var records = root.ChildNodesList.Where(child => child is Record).Cast<Record>();
                foreach (var record in records)
                {
                    ReplaceGuidForRecord(record, guidMapDic);
                }
            }
            else
            {
                throw new ArgumentNullException("root", "Root child nodes cannot be null or empty!");
            }

            return guidMapDic;
        }

        private static void ReplaceGuidForRecord(Record record, ConcurrentDictionary<Guid, Guid> guidMapDic)
        {
            if (null != record)
            {
                // GetOrAdd keeps the first mapping for an old UUID, so a UUID that repeats in the
                // tree gets the same new value; the new GUID argument is still generated on every
                // call. Guid.Parse throws if the UUID is not a GUID string.
                record.UUID = guidMapDic.GetOrAdd(Guid.Parse(record.UUID), UuidOP.NewSequentialGuid()).ToString();
                if (null != record.ChildNodesList && record.ChildNodesList.Any())
                {
                    var refsets = record.ChildNodesList.Where(child => child is RefSet);
                    var dbRefFields = record.ChildNodesList.Where(child => child is DBRefField);

                    foreach (var refset in refsets)
                    {
                        if (refset.ChildNodesList != null && refset.ChildNodesList.Any())
                        {
                            var childRecords = refset.ChildNodesList.Where(child => child is Record);
                            foreach (var childRecord in childRecords)
                            {
                                ReplaceGuidForRecord(childRecord as Record, guidMapDic);
                            }
                        }
                    }

                    foreach (var dbRefField in dbRefFields)
                    {
                        var guid = Guid.Empty;
                        var refField = dbRefField as DBRefField;
                        // Values that are not GUIDs, and GUIDs with no entry in the map yet, are
                        // left unchanged.
                        if (refField != null && Guid.TryParse(refField.Value, out guid) && guidMapDic.ContainsKey(guid))
                        {
                            refField.Value = guidMapDic[guid].ToString();
                        }
                    }
                }
            }
        }
    }
}
