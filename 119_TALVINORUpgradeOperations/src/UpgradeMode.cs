namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// How an upgrade is run: from the programming application, normally or to recover a radio,
    /// or at the depot with the radio in normal or in boot mode.
    /// </summary>
    public enum UpgradeMode
    {
        CPS_NormalMode,
        CPS_RecoverMode,
        Depot_NormalMode,
        Depot_BootMode,
    }

    /// <summary>
    /// Byte order of an ISH data block's type and id.
    /// </summary>
    public enum EndianTypeEnum
    {
        LittleEndian,
        BigEndian,
    }

    /// <summary>
    /// Gives which update file type each partition name of a package stands for.
    /// </summary>
    internal interface IPartitionMappingHandler
    {
        System.Collections.Generic.Dictionary<string, Pritatro.Common.Communication.Pba.RadioImage.UpdateFileType> GetPartitionFileTypeMapping();
    }
}
