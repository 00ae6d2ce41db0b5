namespace IshUpgradeUtility
{
    /// <summary>
    /// One ISH data block: its type, its ID and its bytes.
    /// </summary>
    public class IshData
    {
        public IshData(ushort ishType, ushort ishId, byte[] ishDataBytes)
        {
            IshType = ishType;
            IshId = ishId;
            IshDataBytes = ishDataBytes;
        }

        public ushort IshType { get; }

        public ushort IshId { get; }

        public byte[] IshDataBytes { get; }
    }
}
