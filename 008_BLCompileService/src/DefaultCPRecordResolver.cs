/*
 * Maps a CP record onto the BL record sets that hold its data. The default resolver looks up every
 * field name of the record in the supplied field-to-recset map, gathers the sets found, and emits
 * one descriptor per set carrying the CP record's own index. The choice-map resolver instead takes
 * the record's block name and finds the feature identifiers for that block in the product line's
 * compile settings. It picks the first set whose map value equals the record's identifier field,
 * with an index counted among sibling records that map to the same set.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Compile.Metadata.Service;
using BL.Core.Interface;
using BL.Core.Service;

namespace BL.Compile.Service
{
    [BLRecsetResolver(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.All)]
    public static class DefaultCPRecordResolver
    {
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPRecord_Default(ICPRecord cpRec, IBLDocument blDoc, Dictionary<string, List<IRecSet>> field2RSMap)
        {
            var mapRSList = new List<MapRecset>();
            foreach (var field in cpRec.CPFields)
            {
                List<IRecSet> rsList = CallbackHelper.FindRecsetByFieldName4CPRecord(field.FieldName, field2RSMap);

                CallbackHelper.AddRecSetList(mapRSList, rsList, true);
            }
            var blRD = new List<BLRecordDescriptor>();
            mapRSList.ForEach(s =>
            {
                CallbackHelper.AddBLRecDescriptor(blRD, s.recset, cpRec.Index);
            });
            return blRD;
        }
        public static List<BLRecordDescriptor> FindMappedBLRecset_ClassifyByChoiceMap(ICPRecord cpRec, IBLDocument blDoc)
        {
            List<BLRecordDescriptor> descriptorBLRecset = new List<BLRecordDescriptor>();
            // Set on the first match so the outer loop stops; the result therefore holds at most
            // one descriptor, and is empty when no identifier matches.
            bool setfind = false;
            string blockName = cpRec.Name.RemoveLastIndex();                                    //Index isn't a part of blockName, so blockName may be like SETTINGS for a cprecord SETTINGS_Digital_Scan
            foreach (var fSetIndentifier in CompileMetadataServiceSingleton.Instance.GetCompileSettingService(blDoc.ProductLine).GetFeatureIdentifierList())
            {
                if (setfind == true)
                {
                    break;
                }
                if (fSetIndentifier.BlockName == blockName)                                     //Check whether the cprecord belonging the given blockTYpe
                {
                    foreach (var fsMap in fSetIndentifier.FeatureSetMapList)
                    {
                        if (MatchIdentifier(cpRec, fSetIndentifier.Name, fsMap))
                        {
                            var blRs = blDoc.Root.GetRecSetOfTopLevel(fsMap.SetName);  
                            int index = GetIndexForFeatureSet(cpRec, fSetIndentifier.Name, fsMap, MatchIdentifier);                                                      
                            descriptorBLRecset.Add(new BLRecordDescriptor() { Recset = blRs, Index = index });
                            setfind = true;
                            break;
                        }
                    }
                }
            }
            return descriptorBLRecset;
        }
        /// <summary>
        /// Both sides are parsed as Int64 with the invariant culture, so "7" and "07" match; a
        /// non-numeric value throws instead of returning false.
        /// </summary>
        private static bool MatchIdentifier(ICPRecord cpRec, string idName, FeatureSetMap fsm)
        {
            return (Convert.ToInt64(cpRec[idName].CPValue, CultureInfo.InvariantCulture) == Convert.ToInt64(fsm.Value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Walks the records of cpRec's parent block type in order, counting those that match fsm,
        /// and on reaching cpRec returns the count minus one. Example: siblings A (match), B (no
        /// match), then cpRec (match) give a count of 2 and index 1. Returns 0 when cpRec is not
        /// found among the siblings.
        /// </summary>
        private static int GetIndexForFeatureSet(ICPRecord cpRec, string idName, FeatureSetMap fsm, CheckMatchIdentifier checker)
        {
            int index = 0;
            var cpblkType = cpRec.Parent as ICPBlockType;
            foreach (var r in cpblkType)
            {
                if (checker(r, idName, fsm))
                {
                    index++;
                }
                if (r == cpRec)
                {
                    return index - 1;
                }
            }
            return 0;
        }
    }
}
