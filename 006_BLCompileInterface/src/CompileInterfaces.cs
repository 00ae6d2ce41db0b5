using System.Collections.Generic;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface
{
    /// <summary>
    /// Writes the CP document into the codeplug image, block by block; CPWriter is its base.
    /// </summary>
    public interface ICPWriter
    {
        ItemContext CreateItemContext();

        void WriteCPHeader();

        void WriteBlockHeader(ItemContext itCtx, ICPRecord record);

        void WriteBlockTailer(ItemContext itCtx, ICPRecord record);

        void BeginWriteBlockBody(ItemContext itCtx, ICPRecord record);

        void EndWriteBlockBody(ItemContext itCtx, ICPRecord record);

        void BeginWriteListEntry(ItemContext itCtx, ICPListEntry entry);

        void EndWriteListEntry(ItemContext itCtx, ICPListEntry entry);

        void WriteBlockBodyField(ItemContext itCtx, ICPField field);

        void WriteCPTailer();
    }

    /// <summary>
    /// The reader and writer of one partition of the codeplug image.
    /// </summary>
    public interface IIOProvider
    {
        /// <summary>
        /// Appends the bytes to the partition (the family CP writers hand their tagged sections
        /// here).
        /// </summary>
        void WriteAllBytes(byte[] data);
    }

    /// <summary>
    /// A field value read from a PBA.
    /// </summary>
    public interface ICPFieldData
    {
        object Value { get; set; }

        bool IsNull { get; }

        T GetFieldValue<T>();
    }

    public interface ICallbackLoger
    {
        void Log(string msg);
    }

    /// <summary>
    /// The partitions of a codeplug image: the compile core's names (the partition header stores
    /// the type one lower), then the names the product compile managers map partition codes to.
    /// None, for a code that maps to no partition, is NotValid.
    /// </summary>
    public enum PartitionType
    {
        NotValid,
        None = NotValid,
        Codeplug,
        Flash,
        NVRAM,
        Code,
        eFlash,
        Data,
        Security,
        RefCodeplug,
        NSCodeplug,
        Region,
        FlashCodeplug,
        ProgramRadio,
        StatusInformation,
        StatusInformationGPS,
        GlobalProgrammingSettings,
        CodeplugImageData,
        Provisioning,
        CP_DATA,
        CP_CODEPLUG,
        CP_SOFTWARE,
        UPDATABLE_EDATA,
        CP_BOOTLOADER,
        NON_CP_DATA,
        REMOTE_MONITOR,
        CP_COMPANION_DATA
    }

    public enum ReferenceType
    {
        BLRef2CPInt,
        CPSyn,
        IndexReference,
        NameIndexReference,
        NameReference
    }

    public enum ResolvedStatus
    {
        Unknown,
        Resolved,
        Unresolved,
        UnResolved,
        Unexpected,
        Success,
        SUCCESS,
        RESOLVED_OK,
        RESOLVED_ERROR,
        CrossBuild,
        InvalidValue,
        NetRefMissingVal,
        NoReference,
        NoResolution,
        NotExists,
        Prepend,
        ReferIDNotFound,
        ReferIDPrepended,
        SkipResolvedAsFieldDisappeared,
        Unacceptable,
        Unreferenced,
        UnresolvedNone,
        Valid_Referenced
    }

    /// <summary>
    /// Runs on the document before it is packed.
    /// </summary>
    public delegate void PrepackHandler(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer);

    /// <summary>
    /// Lets a caller complete or filter the block types found for one BL record.
    /// </summary>
    public delegate void CompleteBlockTypeDescriptor(List<CPRecordDescriptor> descList, IRecord blRec, int index);

    public delegate void AddBlockTypeList(List<CPRecordDescriptor> fullList, List<CPRecordDescriptor> descList, IRecord blRec, int index, CompleteBlockTypeDescriptor callback);

    /// <summary>
    /// Converts a field's BL value to its CP value (Pack) and back (UnPack).
    /// </summary>
    public interface IBLValueConverter
    {
        void Pack(IField dlField);

        void UnPack(IField dlField);

        bool IsStandardConverter { get; set; }

        ICallbackLoger Loger { get; set; }

        bool NeedRunPack(IField dlField);

        bool NeedRunUnpack(IField dlField);
    }

    public interface IStdBLValueConverter<T> : IBLValueConverter where T : IField
    {
        void Pack(T dlField, object value);

        void Unpack(T dlField, object cpValue);
    }

    /// <summary>
    /// Gives the BL value of another field, computed with the converter's context.
    /// </summary>
    public delegate object ExecuteConverterFunc(IField field, object context);
}

namespace BL.Compile.Interface.Converters
{
    public delegate int ConvertInteger(int value);
}
