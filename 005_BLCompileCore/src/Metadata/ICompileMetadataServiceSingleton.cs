using System.Collections.Generic;
using BL.Compile.Data;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Metadata.Service
{
    /// <summary>
    /// The compile metadata of the product families: their codeplug layouts and compile settings.
    /// </summary>
    public interface ICompileMetadataServiceSingleton
    {
        ICPLayoutService CPLayout { get; }

        ICompileSettingService GetCompileSettingService(ProductFamily productFamily);
    }

    /// <summary>
    /// The codeplug layout of a family and version, narrowed to one model when mvoID is given.
    /// </summary>
    public interface ICPLayoutService
    {
        CPLayout GetCPLayout(ProductFamily productFamily, string version, string mvoID);

        /// <summary>
        /// Keyed by field name: whether the field is in the layout, whether its block must be in
        /// every codeplug, and its partition.
        /// </summary>
        Dictionary<string, FieldStatus> GenFieldStatusMap(ProductFamily productFamily, string version, string mvoID);

        FieldStatus CheckFieldExist(ProductFamily productFamily, string version, string mvoID, string fieldName);

        /// <summary>
        /// Keyed by block type: the blocks whose length word needs a fixed size.
        /// </summary>
        Dictionary<int, BlockParamData> GetBlockParamDataFromCPLayout(ProductFamily productFamily, string version, string mvoID);

        /// <summary>
        /// The block types of which a codeplug must hold at least one.
        /// </summary>
        List<int> GetBlockTpyeListMustContainOne(ProductFamily productFamily, string version, string mvoID);
    }

    /// <summary>
    /// The compile settings of one family, as far as the compile core reads them.
    /// </summary>
    public interface ICompileSettingService
    {
        /// <summary>
        /// The alias entry whose alias item is itemName, or null.
        /// </summary>
        AliasItemMap FindContainerItemName(string itemName);
    }
}

namespace BL.Compile.Metadata
{
    /// <summary>
    /// An alias item (e.g. TA_LIST) and the item that contains it (TA).
    /// </summary>
    public class AliasItemMap
    {
        public string AliasItemName { get; set; }

        public string ContainerItemName { get; set; }
    }
}
