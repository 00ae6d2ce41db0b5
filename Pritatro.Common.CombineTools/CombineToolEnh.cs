namespace Pritatro.Common.CombineTools
{
    /// <summary>
    /// The enhanced .xpba container: CombineTool's container with a third part, the serialized
    /// list of objects the archive carries beside the PBA and the device info.
    /// </summary>
    public static class CombineToolEnh
    {
        public static byte[] Encode(byte[] pbaData, object info, object additionalObjects)
        {
            return CombineTool.Encode(new[] { pbaData, CombineTool.SerializeObject(info), CombineTool.SerializeObject(additionalObjects) });
        }
    }
}
