using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Compile.Service.Interface
{
    /// <summary>
    /// The compile engine: configuration documents to codeplugs (PBA) and back, and the reads of
    /// codeplug data that go through the layout.
    /// </summary>
    public interface ICompileService
    {
        void Init();

        SpellCheckResult SpellCheck(IBLDocument doc, bool exportXPBA = false);

        PbaObject Compile(IBLDocument doc, PbaObject pba = null, bool runSpellCheck = true);

        PbaObject Compile(ICPDocument doc, PbaObject original_Pba, DeviceInfo original_DeviceInfo);

        IBLDocument Decompile(IBLDocument doc, PbaObject pba, DeviceInfo devInfo, bool checkFieldExistence = true);

        ICPDocument Decompile(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo);

        string ConvertPBA2XML(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo);

        MVOEntry GenerateMVOEntryFromPBA(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo);

        List<KeyValuePair<int, KeyValuePair<int, int>>> GetDynamicBlockSizeList(ProductFamily productFamily, string version);

        List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo);

        List<DataBlockType> GetDataBlockTypeList(ProductFamily productFamily, BLVersion blVersion);

        List<ValidationFieldsItem> PopulateValidationFields(List<ValidationInformation> ValidationInfoList, ProductFamily productFamily, PbaObject Pba, DeviceInfo devInfo);

        bool IsSupportedCPVersion(ProductFamily productFamily, string cpV);

        string GetMinimalSupportedCPVersion(ProductFamily productFamily);

        object GetFieldCPValueFromBLDocument(IBLDocument Doc, string FieldPath);

        byte[] GetBlockDataFromFieldList(List<KeyValuePair<string, object>> FieldList, ProductFamily productFamily, string cpLayoutVersion);

        ICPFieldData GetFieldValueFromBlockData(byte[] block, string fieldName, int Blockoffset, ProductFamily productFamily, string cpLayoutVersion);

        List<string> GetSynchronizationBlockList(ProductFamily productFamily, PbaObject pba, string blockName);

        string GetBlockNameByType(ProductFamily productFamily, PbaObject pba, int BlockType);
    }

    /// <summary>
    /// What a compile is doing: packing (1) or unpacking (0), under the names the engine's steps
    /// use; PackCompile packs onto a source codeplug, whose version it takes.
    /// </summary>
    public enum CompileActivity
    {
        Unpack = 0,
        Pack = 1,
        PackCompile = 2,
        ReadPBAToRecflash = 3,
        UNPACK = Unpack,
        Decompile = Unpack,
        Compile = Pack,
    }

    /// <summary>
    /// The input format of a compile.
    /// </summary>
    public enum CompileFormat
    {
        None,
        Normal,
    }

    /// <summary>
    /// The context a converter is given during a compile.
    /// </summary>
    public interface ICompileContext
    {
        DeviceInfo DeviceInfo { get; }
    }
}

namespace BL.Compile.Service.Interface.Helper
{
    using System.Collections.Generic;

    /// <summary>
    /// The codeplug versions each product family supports.
    /// </summary>
    public interface IPFVersionMap
    {
        IList<BLVersion> GetSupportedVersions(ProductFamily productFamily);
    }
}

namespace BL.Compile.Service.Interface.Callback
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// A registry of callbacks found by attribute in the callback assemblies.
    /// </summary>
    public interface ICallback
    {
        Type CallbackType { get; }

        void GenerateCallbackMap(List<Assembly> assemblies);

        void LoadCallbackConfig(ProductFamily productFamily);
    }

    /// <summary>
    /// A registry whose callbacks are of type T, by name.
    /// </summary>
    public interface ICallback<T> : ICallback where T : class
    {
        T GetCallback(string name);
    }

    /// <summary>
    /// Runs a callback on an element.
    /// </summary>
    public interface ICallbackExecutor<TResult, TElement>
    {
        TResult Execute(TElement element);
    }

    public enum ResolverType
    {
        Struct2Record,
        ListEntry2Record,
        Record2Struct,
    }

    public enum ClassifierType
    {
        ForCPRecord,
        ForCPStructure,
        ForListEntry,
    }
}
