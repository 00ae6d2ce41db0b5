/*
 * Builds the CP layout for a product family. LoadCPLayout reads every partition named in the
 * repository manifest and keeps those whose product-line flags include the mapped family. It trims
 * each block to the one parameter and the field set that fit the requested version, moves
 * alias-style list blocks to the end of each partition, and has CheckCpLayout prove through
 * FieldListChecker that each block's fields fit its declared byte size. FilterCPLayoutByMVO works
 * on deep copies of a loaded layout's partitions and also drops block parameters whose model
 * groups do not cover the given MVO. The static Find methods search a finished layout in
 * partition, block, field order and return the first hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Utility;
using BL.Compile.Definitions;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Compile.Definitions.RFHandler;
using BL.Compile.Data;
using BL.Compile.Metadata;
using Force.DeepCloner;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using BL.Constructor.Service;
using System.Globalization;

namespace BL.Compile.Service
{
    /// <summary>
    /// The version and model filters edit the partition objects they are given in place, so a
    /// caller that must keep a layout unchanged passes a copy, as FilterCPLayoutByMVO does.
    /// </summary>
    public class CPLayoutManager
    {
        /// <summary>
        /// Model-group token that makes a block parameter apply to every model; CheckModel and
        /// CheckExistInModels compare it case-sensitively after the list passes through
        /// CompileUtility.TrimSpaceForStringArray.
        /// </summary>
        static readonly string EXIST_IN_ALL_MODEL = "ALL";

        //Alias Items will be shown between their parent and child item
        static readonly string[] ALIAS_ISH_ITEM_FLAG = new string[] {"_TXT_LIST", "_TXT_LST_LIST"};
        /// <summary>
        /// Block names removed from every partition after version and model filtering; with the
        /// array empty, those RemoveAll calls remove nothing.
        /// </summary>
        private readonly string[] ExcludedItemList = new string[] {};

        /// <summary>
        /// Requires a manifest with at least one CPLayout partition and otherwise throws
        /// LegacyCommonException; the version is passed through GlobalUtility.TrimVersion before
        /// any comparison.
        /// </summary>
        public CPLayout LoadCPLayout(ProductFamily productLine, string version)
        {
            var repositoryManager = IRFHandlerServiceFactory.Instance.GetRFHandlerService(productLine).GetRepositoryManager();
            var cpLayout = new CPLayout();
            // Partition flags are matched against the compile manager's mapped family, not the
            // family passed in, so the mapping must exist for this product line or the helper
            // throws.
            ProductFamily cpProductLine = MetadataSerivceHelper.GetMappedCPProductFamilyByBLProductFamily(productLine);
            var partitionList = repositoryManager.GetManifest(MetaDataType.CPLayout);
            if (partitionList == null || !partitionList.Any())
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileOpenFail, "metadata internal error");
            }
            foreach (var partitionName in partitionList)
            {
                CPLPartition partition = repositoryManager.GetResourceData<CPLPartition>(partitionName);
                // ProductLine is tested as a bit set: a partition is kept only if it has every bit
                // of the mapped family. With a mapped family of 2, a partition flagged 6 passes
                // and one flagged 4 is skipped.
                if ((partition.ProductLine & cpProductLine) != cpProductLine)
                {
                    continue;
                }

                // Each partition is filtered before it is added, so every block in the result
                // carries at most one parameter, which CheckCpLayout relies on.
                partition = FiltterCPLayoutByVersion(partition, GlobalUtility.TrimVersion(version));

                cpLayout.AddPartition(partition);
            }
            // Sorting waits until all partitions are in the layout; it only reorders blocks, so it
            // does not affect the size checks that follow.
            foreach (var partition in cpLayout.PartitionList)
            {
                SortLayout(partition);
            }
            // Runs last so the size check sees the single chosen parameter and the
            // version-selected fields; one block whose fields exceed its declared size makes the
            // whole load throw.
            CheckCpLayout(cpLayout);
            return cpLayout;
        }

        /// <summary>
        /// Returns a new layout: partitions outside the mapped family are dropped, the rest are
        /// deep-cloned, and model filtering is applied only when mvoID is non-empty.
        /// </summary>
        public CPLayout FilterCPLayoutByMVO(CPLayout cpLayout, ProductFamily productLine, string mvoID)
        {
            var layout = new CPLayout();

            ProductFamily cpProductLine = MetadataSerivceHelper.GetMappedCPProductFamilyByBLProductFamily(productLine);
            foreach (var partition in cpLayout.PartitionList)
            {
                if ((partition.ProductLine & cpProductLine) != cpProductLine)
                {
                    continue;
                }

                //Deep copy
                CPLPartition p = partition.DeepClone();

                // Cloning first matters because FiltterCPLayoutByModel removes parameters and
                // blocks from the partition it receives, which would otherwise change cpLayout.
                if(!string.IsNullOrEmpty(mvoID))
                {
                    p = FiltterCPLayoutByModel(p, productLine, mvoID);
                }

                layout.AddPartition(p);
            }
            return layout;
        }


        /// <summary>
        /// Returns the first block and field whose field name equals name exactly; when nothing
        /// matches, the result is a default pair whose Key and Value are both null. Header fields
        /// are not searched.
        /// </summary>
        public static System.Collections.Generic.KeyValuePair<CPLBlock, CPLField> FindFieldLayoutByName(CPLayout cpLayout, string name)
        {
            var result = new System.Collections.Generic.KeyValuePair<CPLBlock, CPLField> ();
            foreach (CPLPartition partition in cpLayout.PartitionList)
            {
                foreach (CPLBlock block in partition.CPLBlockList)
                {
                    foreach (CPLField field in block.CPLFieldList)
                    {
                        if (field.Name == name)
                        {
                            result = new System.Collections.Generic.KeyValuePair<CPLBlock, CPLField> (block, field);
                            return result;
                        } //I do not check if multiple field names are found. It could be added, if necessary.
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// First block with an exactly equal name across all partitions, or null when none has it.
        /// </summary>
        public static CPLBlock FindBlockLayoutByName(CPLayout cpLayout, string name)
        {
            foreach (CPLPartition partition in cpLayout.PartitionList)
            {
                foreach (CPLBlock block in partition.CPLBlockList)
                {
                    if (name == block.Name)
                    {
                        return block;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the type of each block's first parameter, so every block visited needs a
        /// non-empty CPBlkParamList; after version filtering that first parameter is the only one.
        /// Returns null if no block matches.
        /// </summary>
        public static CPLBlock FindBlockLayoutByType(CPLayout cpLayout, int type)
        {
            foreach (CPLPartition partition in cpLayout.PartitionList)
            {
                foreach (CPLBlock block in partition.CPLBlockList)
                {
                    CPLBlockParameter blkParam = block.CPBlkParamList[0];
                    if (blkParam.IshType == type)
                    {
                        return block;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Type of the partition holding the first block with this name, as a string,
        /// or null when the name is absent.
        /// </summary>
        public static string FindPartitionTypeByBlockName(CPLayout cpLayout, string name)
        {
            foreach (var partition in cpLayout.PartitionList)
            {
                foreach (var block in partition.CPLBlockList)
                {
                    if (block.Name == name)
                    {
                        return partition.Type.ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Like FindPartitionTypeByBlockName but keyed on the first parameter's IshType, with the
        /// same need for a non-empty parameter list.
        /// </summary>
        public static string FindPartitionTypeByBlockType(CPLayout cpLayout, int blkType)
        {
            foreach (var partition in cpLayout.PartitionList)
            {
                foreach (var block in partition.CPLBlockList)
                {
                    if (block.CPBlkParamList[0].IshType == blkType)
                    {
                        return partition.Type.ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reduces each block to the parameter for version and its fields to those valid for
        /// version, and drops blocks left with no parameter. The partition is changed in place and
        /// also returned.
        /// </summary>
        private CPLPartition FiltterCPLayoutByVersion(CPLPartition partition, string version)
        {
            var blkToRemoved = new List<CPLBlock>();
            foreach (var block in partition.CPLBlockList)
            {
                var blkParamToBeRemoved = new List<CPLBlockParameter>();
                CPLBlockParameter blkParam = null;

                // Check duplicated version and bodyVersion definition in blk param
                var blkParamVersionDic = new List<KeyValuePair<string, string>>();
                // Parameters are scanned in list order and the scan stops at the first exact
                // match, so the duplicate check only covers parameters up to that match. Two
                // parameters with the same Version and ExistInModels throw FileFormatError.
                foreach (var param in block.CPBlkParamList)
                {
                    if (blkParamVersionDic.Contains(new KeyValuePair<string, string>(param.Version, param.ExistInModels)))
                    {
                        throw new LegacyCommonException( Pritatro.Common.LegacyCustomException.CommonErrorCode.FileFormatError , block.Name + "  has two  CPLBlockParameters with same versions.  ");
                    }

                    blkParamVersionDic.Add(new KeyValuePair<string, string>(param.Version, param.ExistInModels));

                    // An exact match wins outright; every other parameter of the block is
                    // discarded below.
                    if (VersionHelper.IsMatched(param.Version, version))
                    {
                        blkParam = param;
                        break;
                    }

                    // Range versions that did not match are removed, and so are plain versions
                    // above the requested one, leaving only plain candidates at or below it.
                    if (VersionHelper.IsRangeVersion(param.Version))
                    {
                        blkParamToBeRemoved.Add(param);
                    }
                    else if (IsHigherVersion(param.Version, version))
                    {
                        blkParamToBeRemoved.Add(param);
                    }
                }

                if (blkParam != null)
                {
                    block.CPBlkParamList.Clear();
                    block.CPBlkParamList.Add(blkParam);
                }
                else
                {
                    // With no exact match, the highest remaining version is kept: if none of 1.0,
                    // 2.0 and 3.0 matches a request of 2.1, 3.0 is removed as higher and 2.0 is
                    // chosen.
                    block.CPBlkParamList.RemoveAll(s => blkParamToBeRemoved.Contains(s));
                    blkParam = GetClosestPriorVersion4Block(block.CPBlkParamList);
                    block.CPBlkParamList.Clear();
                    if (blkParam != null)
                    {
                        block.CPBlkParamList.Add(blkParam);
                    }
                }

                // After selection a block has zero or one parameter; zero means nothing defines it
                // for this version.
                if (!block.CPBlkParamList.Any())
                {
                    blkToRemoved.Add(block);
                    continue;
                }

                if (block.CPBlkParamList.Count > 1)
                {
                    throw new ArgumentOutOfRangeException("partition", string.Format(CultureInfo.InvariantCulture, "Something wrong in CP Block construction. {0} > 1", block.CPBlkParamList.Count));
                }

                //remove field overlapped by duplicated field definition
                //[0000] = {BL.Compile.Data.CPLStringField} "ID": "1.01.035-1.01.43"
                //[0001] = {BL.Compile.Data.CPLStringField} "ID": "1.00.000"
                //if [0001] match and cpl field HQVersionmapping version for the field ID
                //result will be  [0001] = {BL.Compile.Data.CPLStringField} "ID": "1.00.000" only
                RemoveNotMatchedVersionFields(block.CPLFieldList, version);
                // The header field list goes through the same not-matched removal as the body
                // list, so list blocks keep header fields in step with the version.
                RemoveNotMatchedVersionFields(block.CPLHeaderFieldList, version);
                // Runs after the not-matched removal, so duplicate detection only sees fields that
                // survived it.
                PickTheRightFieldsByVersion(block.CPLFieldList, version);
                PickTheRightFieldsByVersion(block.CPLHeaderFieldList, version);
            }
            // Blocks are removed after the loop because the block list cannot be changed while it
            // is being enumerated.
            partition.CPLBlockList.RemoveAll(s => blkToRemoved.Contains(s));

            //Exclude a few items
            partition.CPLBlockList.RemoveAll(s => ExcludedItemList.Contains(s.Name));
            return partition;
        }

        /// <summary>
        /// Fields that VersionHelper.IsNotMatchedVersion flags for version are collected first and
        /// then removed together, since changing the list inside its foreach would throw.
        /// </summary>
        private void RemoveNotMatchedVersionFields(List<CPLField> fieldList, string version)
        {
            var fldToBeRemoved = new List<CPLField>();
            foreach (var fld in fieldList)
            {
                if (VersionHelper.IsNotMatchedVersion(fld.Version, version))
                {
                    fldToBeRemoved.Add(fld);
                }
            }

            fieldList.RemoveAll(s => fldToBeRemoved.Contains(s));
        }

        /// <summary>
        /// Groups every field whose name appears on at least one other field, keyed by name; fields
        /// with unique names are left out. Each field is compared with every other, so cost grows
        /// with the square of the list length. For fields A and B named ID and C named Name, the
        /// result is ID mapped to A and B.
        /// </summary>
        private Dictionary<string, List<CPLField>> FindDuplicatedFields(List<CPLField> fieldList)
        {
            var dupFlds = new Dictionary<string, List<CPLField>>();
            foreach (var cpF in fieldList)
            {
                bool isDup = false;
                foreach (var fld in fieldList)
                {
                    if (cpF == fld)
                    {
                        continue;
                    }
                    if (fld.Name == cpF.Name)
                    {
                        isDup = true;
                        break;
                    }
                }
                if (isDup)
                {
                    AddDuplicatedField(dupFlds, cpF);
                }
            }

            return dupFlds;
        }

        /// <summary>
        /// Keeps at most one field per name. A field with a unique name stays only if
        /// IsMatchedVersion accepts it; for a repeated name the candidates are sorted by start
        /// version, the lowest one that matches is kept, and all candidates go if none matches.
        /// </summary>
        private void PickTheRightFieldsByVersion(List<CPLField> fieldList, string version)
        {
            var removedFields = new List<CPLField>();

            // Duplicates are found before anything is removed, so a name counts as repeated even
            // if some of its copies then fail the version check.
            var dupFlds = FindDuplicatedFields(fieldList);

            foreach (var fld in fieldList)
            {
                if (!dupFlds.Keys.Contains(fld.Name))
                {
                    if (!VersionHelper.IsMatchedVersion(fld.Version, version))
                    {
                        removedFields.Add(fld);
                    }
                }
            }

            removedFields.ForEach(s => fieldList.Remove(s));
            removedFields.Clear();

            foreach (var fldName in dupFlds.Keys)
            {
                CPLField fld = null;
                // Sorts the dictionary's list in place in ascending start-version order, so
                // 1.00.000 comes before 1.01.035 and the earliest matching definition is found
                // first.
                var fields = SortFieldsByVersion(dupFlds[fldName]);
                foreach (var field in fields)
                {
                    if (VersionHelper.IsMatchedVersion(field.Version, version))
                    {
                        fld = field;
                        break;
                    }
                }

                if (fld != null)
                {
                    fields.Remove(fld);
                }
                // Everything left in fields, that is every candidate except the kept one, is
                // removed from the field list.
                removedFields.AddRange(fields);
            }

            removedFields.ForEach(s => fieldList.Remove(s));
        }

        /// <summary>
        /// List.Sort is not a stable sort, so fields with equal start versions can end up in any
        /// order.
        /// </summary>
        private List<CPLField> SortFieldsByVersion(List<CPLField> list)
        {
            list.Sort(CompareFieldsByVersion);
            return list;
        }

        /// <summary>
        /// Compares BLVersion values built from VersionHelper.GetStartVersion of each field's
        /// Version, giving ascending order when used with Sort.
        /// </summary>
        private static int CompareFieldsByVersion(CPLField fld1, CPLField fld2)
        {
            var version1 = new BLVersion(VersionHelper.GetStartVersion(fld1.Version));
            var version2 = new BLVersion(VersionHelper.GetStartVersion(fld2.Version));

            return version1.CompareTo(version2);
        }

        /// <summary>
        /// Creates the name's list on first use; adding a field that the list already Contains
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void AddDuplicatedField(Dictionary<string, List<CPLField>> dupFlds, CPLField cpF)
        {
            if (!dupFlds.Keys.Contains(cpF.Name))
            {
                dupFlds[cpF.Name] = new List<CPLField>();
            }

            if (dupFlds[cpF.Name].Contains(cpF))
            {
                throw new ArgumentOutOfRangeException("dupFlds", string.Format(CultureInfo.InvariantCulture, "Compile Internal Error! Name = {0}", cpF?.Name));
            }

            dupFlds[cpF.Name].Add(cpF);
        }

        /// <summary>
        /// Returns the parameter with the highest BLVersion, or null for an empty list; on equal
        /// versions the earliest stays, because only a strictly greater version replaces it. Unlike
        /// IsHigherVersion, the version text is parsed without removing tags.
        /// </summary>
        private CPLBlockParameter GetClosestPriorVersion4Block(List<CPLBlockParameter> blkParams)
        {
            if (!blkParams.Any())
            {
                return null;
            }

            BLVersion thisVersion = new BLVersion(blkParams[0].Version);
            CPLBlockParameter blkParam = blkParams[0];

            foreach (var item in blkParams)
            {
                var checkVersion = new BLVersion(item.Version);
                if (checkVersion > thisVersion)
                {
                    thisVersion = checkVersion;
                    blkParam = item;
                }
            }
            return blkParam;
        }

        /// <summary>
        /// Drops each parameter whose ExistInModels does not cover mvoID according to CheckModel,
        /// then blocks left with no parameter, then the excluded names; each block dropped for its
        /// models is written to the debug log.
        /// </summary>
        private CPLPartition FiltterCPLayoutByModel(CPLPartition partition, ProductFamily productFamily, string mvoID)
        {
            var blkTobeRemoved = new List<CPLBlock>();
            foreach (var block in partition.CPLBlockList)
            {
                var blkParamToBeRemoved = new List<CPLBlockParameter>();
                foreach (var param in block.CPBlkParamList)
                {
                    // Put "ALL" to ModelGrp Item, if this Item should be shown with any models
                    if (!CheckModel(productFamily, param.ExistInModels, mvoID))
                    {
                        blkParamToBeRemoved.Add(param);
                    }
                }
                block.CPBlkParamList.RemoveAll(s => blkParamToBeRemoved.Contains(s));

                if (!block.CPBlkParamList.Any())
                {
                    blkTobeRemoved.Add(block);
                }
            }
            partition.CPLBlockList.RemoveAll(s => blkTobeRemoved.Contains(s));

            //Exclude items
            partition.CPLBlockList.RemoveAll(s => ExcludedItemList.Contains(s.Name));

            // Only blocks dropped for their models are logged, not those removed by
            // ExcludedItemList.
            blkTobeRemoved.ForEach((s) => Loger.Debug("Removed block [" + s.Name + "] from CP Layout by MVO=" + mvoID));
            return partition;
        }

        //Alias items: such as TA, TA_LIST, TA_LOCKOUT, TA_LOCKOUT_LIST, should be displayed between TA and TA_LIST
        private void SortLayout(CPLPartition partition)
        {
            // Blocks whose name contains either flag are moved to the end of the partition,
            // keeping their relative order; for TA, X_TXT_LIST, TA_LIST the result is TA, TA_LIST,
            // X_TXT_LIST. Flags are matched case-sensitively as substrings.
            List<CPLBlock> blkList = new List<CPLBlock>();
            foreach (var block in partition.CPLBlockList)
            {
                foreach(var aliasItemFlag in ALIAS_ISH_ITEM_FLAG)
                {
                    if(block.Name.Contains(aliasItemFlag))
                    {
                        blkList.Add(block);
                        break;
                    }
                }
            }
            // Remove-then-add runs after the scan because the block list cannot change while it is
            // enumerated.
            blkList.ForEach(s => partition.CPLBlockList.Remove(s));
            blkList.ForEach(s => partition.CPLBlockList.Add(s));
        }

        /// <summary>
        /// Both strings go through GlobalUtility.RemoveVersionTag before BLVersion parsing, so only
        /// the version numbers are compared; equal versions return false.
        /// </summary>
        private bool IsHigherVersion(string p, string version)
        {
            BLVersion thisVer = new BLVersion(GlobalUtility.RemoveVersionTag(p));
            BLVersion MVOVer = new BLVersion(GlobalUtility.RemoveVersionTag(version));
            if (thisVer > MVOVer)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each block's limits come from its single remaining parameter: a CPLListBlock gives
        /// header and per-entry sizes, any other parameter gives BlockSize. Sizes are in bytes and
        /// are multiplied by 8 to compare with the bit count from FieldListChecker.
        /// </summary>
        private void CheckCpLayout(CPLayout cpLayout)
        {
            foreach (var partition in cpLayout.PartitionList)
            {
                foreach (var block in partition.CPLBlockList)
                {
                    int mainLayoutSize = 0;
                    int headerLayoutSize = 0;
                    int listEntrySize = 0;
                    // The non-list branch reads BlockSize from this value, so every block must
                    // still have a parameter here, as the version filter in LoadCPLayout ensures.
                    var blkParam = block.CPBlkParamList.FirstOrDefault();

                    if (blkParam is CPLListBlock)
                    {
                        headerLayoutSize = ((CPLListBlock)blkParam).headerDataAreaSize;
                        listEntrySize = ((CPLListBlock)blkParam).listEntrySize;
                    }
                    else
                    {
                        mainLayoutSize = blkParam.BlockSize;
                    }

                    // Blocks with neither a body size nor an entry size skip the body check.
                    if (mainLayoutSize > 0 || listEntrySize > 0)
                    {
                        int checkSize = FieldListChecker.CheckFields(block.CPLFieldList);
                        // Throws only when the fields exceed both limits: for a list block with
                        // listEntrySize 4 (32 bits) and mainLayoutSize 0, fields ending at bit 40
                        // throw while fields ending at bit 32 pass.
                        if (checkSize > mainLayoutSize * 8 && checkSize > listEntrySize * 8)
                        {
                            throw new ArgumentOutOfRangeException("cpLayout", string.Format(CultureInfo.InvariantCulture, " FieldListSize is not correct.  Name = {0}, {1} = {2}, {3} = {4}, {5} = {6}", block?.Name, "size", checkSize, "BlockSize", mainLayoutSize, "listEntrySize", listEntrySize));
                        }
                    }

                    // Header fields are checked separately against headerDataAreaSize, which only
                    // list blocks set.
                    if (headerLayoutSize > 0)
                    {
                        int checkHeaderSize = FieldListChecker.CheckFields(block.CPLHeaderFieldList);
                        if (checkHeaderSize > headerLayoutSize * 8)
                        {
                            throw new ArgumentOutOfRangeException("cpLayout", string.Format(CultureInfo.InvariantCulture, " headerDataAreaSize is not correct.  Name = {0}, {1} = {2}, {3} = {4}", block?.Name, "checkFieldListCount", checkHeaderSize, "headerDataAreaSize", headerLayoutSize));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns true if any comma-separated entry is ALL, otherwise true as soon as the MVO
        /// handler places mvoID in one listed model group. An exception for a group is ignored and
        /// the next group is tried; if none succeeds the result is false. modelGrpList must not be
        /// null, since Split is called on it.
        /// </summary>
        public bool CheckModel(ProductFamily productFamily, string modelGrpList, string mvoID)
        {
            // 1. Check the filter should be shown in all models
            string[] modelGrpArray = CompileUtility.TrimSpaceForStringArray(modelGrpList.Split(','));
            if (modelGrpArray.Length == 1 && modelGrpArray[0] == EXIST_IN_ALL_MODEL)
            {
                return true;
            }

            if (modelGrpArray.Contains(EXIST_IN_ALL_MODEL))
            {
                return true;
            }

            // 2. Check if the current modelGrp is the subset of all models in MVO - finally check both inclusion and exclusion case
            foreach (var modelGrp in modelGrpArray)
            {
                try
                {
                    // The handler is looked up again for each group from the converted family; a
                    // failure in the lookup or in the check counts as no match for that group.
                    if (MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).CheckModelNumberInModelGroup(productFamily, mvoID, modelGrp))
                    {
                        return true;
                    }
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// Unlike CheckModel, ALL counts only when it is the sole entry, and the first group whose
        /// check completes decides: false returns false, true sets isIn so later groups are
        /// skipped. Groups whose check throws are passed over, and if every one throws the result
        /// is true. For G1, G2 where G1 throws and G2 does not contain mvoID, the result is false.
        /// </summary>
        public bool CheckExistInModels(ProductFamily productFamily, string modelGrpList, string mvoID)
        {
            // 1. Check the filter should be shown in all models
            string[] modelGrpArray = CompileUtility.TrimSpaceForStringArray(modelGrpList.Split(','));
            if (modelGrpArray.Length == 1 && modelGrpArray[0] == EXIST_IN_ALL_MODEL)
            {
                return true;
            }

            // 2. Check if the current modelGrp is the subset of all models in MVO - finally check both inclusion and exclusion case
            bool isIn = false;
            foreach (var modelGrp in modelGrpArray)
            {
                if (!isIn)
                {
                    try
                    {
                        if (!MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).CheckModelNumberInModelGroup(productFamily, mvoID, modelGrp))
                        {
                            return false;
                        }
                        isIn = true;
                    }
                    catch { }
                }
            }
            return true;
        }

    }


    /// <summary>
    /// Measures a block's field list in bits and throws LegacyCommonException when two fields
    /// overlap. Byte-aligned fields advance a running end position; sub-byte fields are tracked in
    /// an eight-slot occupancy map of the current byte, and a flag records whether the previous
    /// field was sub-byte so the next aligned field starts after that byte.
    /// </summary>
    static class FieldListChecker
    {
        /// <summary>
        /// Fields must come in ascending offset order, since each aligned field has to begin at or
        /// after the running end; the value returned is that end as left by the last field, in
        /// bits.
        /// </summary>
        public static int CheckFields(List<CPLField> fields)
        {
            int totalSize = 0;
            bool isPreSingebitcheck = false;
            int[] singebyte = new int[8];
            foreach (CPLField field in fields)
            {
                CheckField(field, ref totalSize, ref isPreSingebitcheck, singebyte);
            }

            return totalSize;
        }

        /// <summary>
        /// Each call starts with a new empty occupancy map, so sub-byte bits are not compared with
        /// those of earlier calls; only totalSize and the previous-field flag carry over through
        /// the ref parameters.
        /// </summary>
        internal static void CheckField(CPLField field, ref int totalSize, ref bool isPreSingebitcheck)
        {
            CheckField(field, ref totalSize, ref isPreSingebitcheck, new int[8]);
        }

        private static void CheckField(CPLField field, ref int totalSize, ref bool isPreSingebitcheck, int[] singebyte)
        {
            // Bit occupancy of the current byte is supplied by the caller, so it carries
            // between fields that share a byte.
            int begin = 0;
            int size = 0;
            int bitOffset = 0;
            bool isSingebitcheck = false;

            // Type checks are tried in the order bool, int, byte-aligned; a field type none of
            // them handles throws ArgumentException.
            bool isChecked = CheckBoolField(field, ref begin, ref size, ref bitOffset, ref isSingebitcheck);
            if (!isChecked)
            {
                isChecked = CheckIntField(field, ref begin, ref size, ref bitOffset, ref isSingebitcheck);
            }
            if (!isChecked)
            {
                isChecked = CheckNormalField(field, ref begin, ref size);
            }
            if (!isChecked)
            {
                throw new ArgumentException("Unhandled CPLayout type.", "field");
            }
            if (isSingebitcheck)
            {
                CheckSinglebit(field?.Name, begin, size, singebyte, bitOffset, ref totalSize);
            }
            else
            {
                CheckNonSinglebit(field?.Name, isPreSingebitcheck, begin, size, singebyte, ref totalSize);
            }
            // Kept for the next field, whose aligned check then steps past the byte that the
            // sub-byte fields shared.
            isPreSingebitcheck = isSingebitcheck;
        }

        /// <summary>
        /// Bool fields must have Size 1. When BitSize is below Size*8 the field is sub-byte at
        /// BitOffset, equal takes the whole byte, and larger throws. For Size 1, BitSize 1 and
        /// BitOffset 3, bit 3 of the byte at ByteOffset is marked.
        /// </summary>
        internal static bool CheckBoolField(CPLField field, ref int begin, ref int size, ref int bitOffset, ref bool isSingebitcheck)
        {
            if (!(field is CPLBoolField))
            {
                return false;
            }
            var boolField = field as CPLBoolField;
            begin = boolField.ByteOffset * 8;
            size = boolField.BitSize;
            if (size < boolField.Size * 8)
            {
                bitOffset = boolField.BitOffset;
                isSingebitcheck = true;
            }
            else if (size > boolField.Size * 8)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileErrorType, FormattableString.Invariant($"Field Overlapping.  Name = {field?.Name}, {"size"} = {size}"));
            }
            if (boolField.Size > 1)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileErrorType, FormattableString.Invariant($"Field's cplayout is incorrect: size . type: bool  Name = {field?.Name}"));
            }
            return true;
        }

        /// <summary>
        /// Only Byte fields with fewer bits than the byte use the occupancy map; a partial UInt16,
        /// UInt32 or UInt64 is measured as BitSize bits from its byte start. These types need sizes
        /// of 1 byte for Byte, 2 for UInt16, 3 to 4 for UInt32 and 5 to 8 for UInt64, and throw
        /// otherwise.
        /// </summary>
        internal static bool CheckIntField(CPLField field, ref int begin, ref int size, ref int bitOffset, ref bool isSingebitcheck)
        {
            if (!(field is CPLIntField))
            {
                return false;
            }
            var intField = field as CPLIntField;
            begin = intField.ByteOffset * 8;
            size = intField.BitSize;
            if (size < intField.Size * 8)
            {
                bitOffset = intField.BitOffset;
                if (intField.Type == TypeCode.Byte)
                {
                    isSingebitcheck = true;
                }
            }
            else if (size > intField.Size * 8)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileErrorType, FormattableString.Invariant($"Field Overlapping.  Name = {field?.Name}"));
            }
            bool invalidByte = intField.Type == TypeCode.Byte && (intField.Size != 1);
            bool invalidUShort = intField.Type == TypeCode.UInt16 && (intField.Size != 2);
            bool invalidUInt = intField.Type == TypeCode.UInt32 && (intField.Size > 4 || intField.Size <= 2);
            bool invalidULong = intField.Type == TypeCode.UInt64 && (intField.Size > 8 || intField.Size <= 4);
            if (invalidByte || invalidUShort || invalidUInt || invalidULong)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileErrorType, FormattableString.Invariant($"Field's cplayout is incorrect: size . type: int  Name = {field?.Name}. Invalid: {invalidByte}|{invalidUShort}|{invalidUInt}|{invalidULong}"));
            }
            return true;
        }

        /// <summary>
        /// These field types occupy whole bytes, Size bytes from ByteOffset, so begin and size are
        /// set in bits from those byte values.
        /// </summary>
        internal static bool CheckNormalField(CPLField field, ref int begin, ref int size)
        {
            if (field is CPLStringField
                || field is CPLByteArrayField
                || field is CPLItemReferenceField
                || field is CPLIndexReferenceField
                || field is CPLIPAddressField
                || field is CPLDynamicItemReferenceField
                || field is CPLReferenceField
                || field is CPLPasswordField)
            {
                begin = field.ByteOffset * 8;
                size = field.Size * 8;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A gap of a full byte or more after totalSize means a new byte: the map is cleared and
        /// totalSize moves to that byte's start. Bits are then claimed downward from bitOffset,
        /// size of them, so bitOffset 7 with size 3 marks bits 7, 6 and 5; a bit already marked
        /// throws. bitOffset must lie in 0 to 7 and be at least size minus 1, or the array index is
        /// out of range.
        /// </summary>
        internal static void CheckSinglebit(string fileName, int begin, int size, int[] singebyte, int bitOffset, ref int totalSize)
        {
            if ((begin - totalSize) / 8 > 0)
            {
                Array.Clear(singebyte, 0, 8);
                totalSize = begin;
            }
            for (int i = bitOffset; i > (bitOffset - size); i--)
            {
                if (singebyte[i] == 0)
                {
                    singebyte[i] = 1;
                    continue;
                }
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileErrorType, FormattableString.Invariant($"Field Overlapping. Name = {fileName}"));
            }
        }

        /// <summary>
        /// After a sub-byte field, totalSize still holds the start of that shared byte, so 8 is
        /// added to step past it: bits in byte 1 leave totalSize at 8, and the next aligned field
        /// must begin at bit 16 or later. The map is cleared, a field beginning before totalSize
        /// throws, and otherwise totalSize becomes the field's end.
        /// </summary>
        internal static void CheckNonSinglebit(string fileName, bool isPreSingebitcheck, int begin, int size, int[] singebyte, ref int totalSize)
        {
            if (isPreSingebitcheck)
            {
                totalSize += 8;
            }
            Array.Clear(singebyte, 0, 8);
            if (begin >= totalSize)
            {
                totalSize = begin + size;
                return;
            }
            throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FileErrorType, FormattableString.Invariant($"Field Overlapping. Name = {fileName}"));
        }
    }
}
