/*
 * Turns three DataTables into site bitmaps for TGSABatchProvider. Each site ID sets one bit in a
 * 113-byte array, at byte siteId >> 3 and bit siteId % 8; for example, site 10 sets 0x04 in byte
 * 1. InitSites must run before InitTGSASiteList, which looks up site IDs through siteList. The
 * results are kept in dictionaries and read back by UUID, and the stored arrays themselves are
 * handed out rather than copies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    internal partial class TGSABatchProvider
    {
        protected class Utility
        {
            internal class TGSASiteList
            {
                /// <summary>
                /// Shared all-zero list given to selections that have no site rows; its ValidSites
                /// has no bit set, so ValidateData rejects a talk group that uses it.
                /// </summary>
                internal static readonly TGSASiteList Empty = new TGSASiteList
                {
                    ValidSites = Enumerable.Repeat((byte)0, 113).ToArray(),
                    StaticSites = Enumerable.Repeat((byte)0, 113).ToArray()
                };

                internal byte[] ValidSites { get; set; }

                internal byte[] StaticSites { get; set; }
            }

            private const string SiteUuid = "SiteUuid";

            private const string SiteId = "SiteId";

            private Dictionary<Guid, int> siteList;

            private byte[] allSites;

            private const string SiteSelUuid = "TGSASiteSelUuid";

            private const string Allowed = "Allowed";

            private const string AlwaysStream = "AlwaysStream";

            private Dictionary<Guid, TGSASiteList> tgsaSiteList;

            internal Utility(DataTable sites, DataTable tgsaSites, DataTable siteSelection)
            {
                InitSites(sites);
                InitTGSASiteList(tgsaSites, siteSelection);
            }

            private void InitSites(DataTable sites)
            {
                siteList = new Dictionary<Guid, int>();
                foreach (DataRow row in sites.Rows)
                {
                    // Each row needs a non-null SiteUuid and SiteId; a repeated SiteUuid makes
                    // Dictionary.Add throw.
                    siteList.Add((row[SiteUuid] as Guid?).Value, (row[SiteId] as int?).Value);
                }

                allSites = Enumerable.Repeat((byte)0, 113).ToArray();
                foreach (int siteId in siteList.Values)
                {
                    // The 113 bytes hold site IDs 0 to 903; a larger ID indexes past the array and
                    // throws IndexOutOfRangeException.
                    allSites[siteId >> 3] |= (byte)(1 << siteId % 8);
                }
            }

            private void InitTGSASiteList(DataTable tgsaSites, DataTable siteSelection)
            {
                tgsaSiteList = new Dictionary<Guid, TGSASiteList>();
                foreach (DataRow row in tgsaSites.Rows)
                {
                    Guid selectionUuid = (row[SiteSelUuid] as Guid?).Value;
                    // Each selection row's SiteUuid must exist in the sites table, or the
                    // dictionary indexer throws KeyNotFoundException.
                    int siteId = siteList[(row[SiteUuid] as Guid?).Value];
                    // A selection gets its own fresh arrays the first time it is seen, so
                    // selections never share bits.
                    if (!tgsaSiteList.ContainsKey(selectionUuid))
                    {
                        tgsaSiteList.Add(selectionUuid, new TGSASiteList
                        {
                            ValidSites = new byte[113],
                            StaticSites = new byte[113]
                        });
                    }

                    // Allowed and AlwaysStream each need a non-null value and set their bits
                    // independently: Allowed in ValidSites, AlwaysStream in StaticSites.
                    if ((row[Allowed] as bool?).Value)
                    {
                        tgsaSiteList[selectionUuid].ValidSites[siteId >> 3] |= (byte)(1 << siteId % 8);
                    }

                    if ((row[AlwaysStream] as bool?).Value)
                    {
                        tgsaSiteList[selectionUuid].StaticSites[siteId >> 3] |= (byte)(1 << siteId % 8);
                    }
                }

                // Selections listed in siteSelection but without site rows still get an entry, so
                // a lookup returns Empty instead of null.
                DataRowCollection rows = siteSelection.Rows;
                foreach (DataRow item in rows)
                {
                    Guid? selectionUuid = item["Uuid"] as Guid?;
                    if (selectionUuid.HasValue && !tgsaSiteList.ContainsKey(selectionUuid.Value))
                    {
                        tgsaSiteList.Add(selectionUuid.Value, TGSASiteList.Empty);
                    }
                }
            }

            internal int GetSiteIDByUuid(Guid uuid)
            {
                if (siteList.ContainsKey(uuid))
                {
                    return siteList[uuid];
                }

                throw new ArgumentOutOfRangeException("uuid", string.Format(CultureInfo.InvariantCulture, "the site with uuid {0} does not existed!", uuid));
            }

            /// <summary>
            /// Returns null for a UUID that is in neither source table; GenerateInsertParameter
            /// reads ValidSites or StaticSites from the result without a null check.
            /// </summary>
            internal TGSASiteList GetTGSASiteListByUuid(Guid uuid)
            {
                if (tgsaSiteList.ContainsKey(uuid))
                {
                    return tgsaSiteList[uuid];
                }

                return null;
            }

            internal int GetMaxSiteID()
            {
                // Enumerable.Max throws InvalidOperationException when the sites table had no
                // rows.
                return siteList.Values.Max();
            }

            internal byte[] GetAllSites()
            {
                return allSites;
            }
        }
    }
}
