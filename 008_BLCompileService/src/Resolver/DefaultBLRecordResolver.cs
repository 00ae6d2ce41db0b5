/*
 * Resolves which CP block types, record indexes and entry indexes a BL record maps to, through
 * resolvers registered with CPStructureResolver. The default entry point and the choice-map
 * resolver both end in ResolverHelper's default search, with CompleteBlockTypeDescriptor as the
 * callback. Before that search, the choice-map resolver derives an absolute record index from the
 * feature identifiers in the product line's compile settings and passes it down. The embedded-set
 * resolvers search the CP document once per field name of the record. CompleteBlockTypeDescriptor
 * fills the indexes on each descriptor, preferring an explicit index over the record's RecNum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Compile.Metadata.Service;
using BL.Compile.Interface.CPVisitors;
using BL.Compile.Interface.Resolver;
using BL.Core.Interface;
using BL.Compile.Core.Ish.Layouts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using rdr = BL.Compile.Interface.Resolver.ResolverHelper;


namespace BL.Compile.Service.Resolver
{
    [CPStructureResolver(ProductFamily.All)]
    static class DefaultBLRecordResolver
    {
        /// <summary>
        /// Sentinel for "no explicit index given", which makes CompleteBlockTypeDescriptor fall
        /// back to RecNum; it is also the EntryIndex of descriptors that are not list entries.
        /// </summary>
        internal const int INVALID_INDEX = -1;

        [CPStructureResolver("DEFAULT_CPBLOCKTYPE_RESOLVER_3432343222234098080123092139283017769803909", ProductFamily.All )]
        public static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_Default( IRecord blRec, ICPDocument cpDoc )
        {
            // Runs the shared default search without an explicit index.
            return FindMappedCPBlockTypeForBLRecord_DefaultEx( blRec, cpDoc, INVALID_INDEX );
        }

        [CPStructureResolver("DEFAULT_CPBLOCKTYPE_RESOLVER_534534534567889087877676555434343556677776", ProductFamily.All )]
        public static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_Default_EmbeddedSet( IRecord blRec, ICPDocument cpDoc )
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //As for embedded set, find CP Record by ItemName of each field. That's to say, fields in blRec sequentially searching in cp doc
            foreach( IField field in blRec.FieldsCollection.Values )
            {
                // Each field name is looked up on its own; every hit is completed and merged into
                // the one result list through AddBlockTypeListForEmbeddedSet.
                ResolverHelper.FindCPDescForField( blRec, cpDoc, field.Name, INVALID_INDEX, cpRecDescList,
                                                   AddBlockTypeListForEmbeddedSet, CompleteBlockTypeDescriptor );
            }

            return cpRecDescList;
        }

        [CPStructureResolver("DEFAULT_CPBLOCKTYPE_RESOLVER_534534534567889087877676555434343556677776", ProductFamily.All )]
        public static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_Default_EmbeddedSet_OLD( IRecord blRec, ICPDocument cpDoc )
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            //As for embedded set, find CP Record by ItemName of each field. That's to say, fields in blRec sequentially searching in cp doc
            foreach( IField field in blRec.FieldsCollection.Values )
            {
                // A fresh visitor walks the whole CP document for each field name and is disposed
                // once its descriptors have been used.
                using( FindCPBlockTypeDescriptorVisitor finder =
                    new FindCPBlockTypeDescriptorVisitor( field.Name ) )
                {
                    cpDoc.Accept( finder, null );

                    if( finder.CPRecordDescriptorList != null &&
                        finder.CPRecordDescriptorList.Any() &&
                        finder.CPRecordDescriptorList.Any() )
                    {
                        // Descriptors are completed before the merge, so the merged list already
                        // carries filled indexes.
                        CompleteBlockTypeDescriptor( finder.CPRecordDescriptorList, blRec, INVALID_INDEX );
                        ResolverHelper.AddBlockTypeList( cpRecDescList, finder.CPRecordDescriptorList );
                    }
                }
            }

            return cpRecDescList;
        }


        /// <summary>
        /// Finds the feature identifier whose set maps include the record's parent recset and
        /// builds a descriptor for that identifier's block type at the absolute index from
        /// GetCPRecordIndex. It then appends the default resolution, run with the same index.
        /// </summary>
        public static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_ClassifyByChoiceMap( IRecord blRec, ICPDocument cpDoc )
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();
            int index = INVALID_INDEX;
            bool setfind = false;
            string setName = blRec.Parent.Name;
            foreach( FeatureIdentifier fId in CompileMetadataServiceSingleton.Instance.GetCompileSettingService( blRec.Document.ProductLine ).GetFeatureIdentifierList() )
            {
                foreach( FeatureSetMap fsMap in fId.FeatureSetMapList )
                {
                    if( fsMap.SetName == setName )//Since featureidentifier can contain many setnames, filter which setname blrec belongs to
                    {
                        index = GetCPRecordIndex( fId, blRec );//get index like if number of firmwareuerrecentry =10 and this is the 5th entry of firmware user then its 5thindex+1
                        // RecIndex holds the absolute position across all sets of the block; the
                        // descriptor is a plain block record with no entry position.
                        var cpRecDesc = new CPRecordDescriptor()
                        {
                            BlockType = cpDoc[fId.BlockName],
                            RecIndex = index,
                            IsListEntry = false,
                            EntryIndex = INVALID_INDEX
                        };
                        cpRecDescList.Add( cpRecDesc );
                        setfind = true;
                        break;
                    }
                }
                // Only the first identifier listing the set is used; the inner break alone would
                // leave the outer loop running.
                if( setfind == true )
                {
                    break;
                    //every blrec corresponds to only one cpBlock
                }
            }
            // If no identifier matched, index is still INVALID_INDEX, the same value the plain
            // default resolver passes.
            ResolverHelper.AddBlockTypeList( cpRecDescList, FindMappedCPBlockTypeForBLRecord_DefaultEx( blRec, cpDoc, index ) );
            return cpRecDescList;
        }

        private static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_DefaultEx( IRecord blRec, ICPDocument cpDoc, int index = INVALID_INDEX )
        {
            return rdr.FindMappedCPBlockTypeForBLRecord_DefaultEx( blRec, cpDoc, index, CompleteBlockTypeDescriptor );
        }

        /// <summary>
        /// For list entries, EntryIndex becomes recIndex or else blRec.RecNum, and RecIndex becomes
        /// the RecNum of the record that owns blRec's recset. For other descriptors, RecIndex
        /// becomes recIndex or else blRec.RecNum, and EntryIndex is INVALID_INDEX. Example:
        /// recIndex 6 on a non-list descriptor gives RecIndex 6 and EntryIndex -1.
        /// </summary>
        internal static void CompleteBlockTypeDescriptor( List<CPRecordDescriptor> DescList, IRecord blRec, int recIndex )
        {
            foreach( CPRecordDescriptor desc in DescList )
            {
                if( desc.IsListEntry )
                {
                    AliasItemMap aliasItemMap = null;
                    if( aliasItemMap != null )
                    {
                        string containerItemName = aliasItemMap.ContainerItemName;

                        if( ( ( ( desc.BlockType.Parent as ICPDocument )[containerItemName] ).Layout ) is CompositeLayout )
                        {
                            desc.RecIndex = 0;
                            if( recIndex != INVALID_INDEX )
                            {
                                desc.EntryIndex = recIndex;
                                return;
                            }
                            else
                            {
                                desc.EntryIndex = blRec.RecNum;
                                return;
                            }
                        }
                        else
                        {
                            desc.RecIndex = 0;
                            desc.EntryIndex = blRec.RecNum;
                        }
                    }
                    else
                    {
                        if( recIndex != INVALID_INDEX )
                        {
                            desc.EntryIndex = recIndex;
                        }
                        else
                        {
                            desc.EntryIndex = blRec.RecNum;
                        }

                        // When blRec's recset has no parent there is no owning record to take
                        // RecIndex from, so the method throws.
                        if( blRec.Parent.Parent != null )
                        {
                            desc.RecIndex = ( blRec.Parent.Parent as IRecord ).RecNum;
                        }
                        else
                        {
                            throw new ArgumentNullException( nameof( blRec ),
                                                             string.Format( CultureInfo.InvariantCulture,
                                                                            "Not embedded set {0}", blRec?.FullName ) );
                        }
                    }
                }
                else
                {
                    //the blRec can be fbr,fur,facr, which should assign the rec.RecNum;
                    if( recIndex != INVALID_INDEX )
                    {
                        desc.RecIndex = recIndex;
                    }
                    else
                    {
                        desc.RecIndex = blRec.RecNum;
                    }
                    // Non-list descriptors carry no entry position.
                    desc.EntryIndex = INVALID_INDEX;
                }
            }
        }

        /// <summary>
        /// Adds the record counts of each top-level set listed in fid before blRec's own set, then
        /// blRec.RecNum, giving the record's position across all sets of the block. Example: maps A
        /// with 3 records and B with 2, then C holding blRec with RecNum 1, give 3 + 2 + 1 = 6. If
        /// blRec's set is not listed, the sum of all listed counts is returned.
        /// </summary>
        internal static int GetCPRecordIndex( FeatureIdentifier fid, IRecord blRec )
        {
            int index = 0;
            // the record is in the section where another record is layouted
            // 需绝对路径获取RecSet
            foreach( FeatureSetMap fsMap in fid.FeatureSetMapList )
            {
                if( blRec.Parent.Name != fsMap.SetName )
                {
                    var blRs = blRec.Document.Root.GetRecSetOfTopLevel(fsMap.SetName);
                    index += blRs.Count();
                }
                else
                {
                    index += blRec.RecNum;
                    break;
                }
            }
            return index;
        }


        /// <summary>
        /// Completes the descriptors through callback when one is given, otherwise merges them into
        /// cpRecDescList as they are.
        /// </summary>
        private static void AddBlockTypeListForEmbeddedSet( List<CPRecordDescriptor> cpRecDescList,
                                                            List<CPRecordDescriptor> DescList, IRecord blRec, int index,
                                                            CompleteBlockTypeDescriptor callback = null )
        {
            if( callback != null )
            {
                callback( DescList, blRec, index );
            }

            ResolverHelper.AddBlockTypeList( cpRecDescList, DescList );
        }
    }
}
