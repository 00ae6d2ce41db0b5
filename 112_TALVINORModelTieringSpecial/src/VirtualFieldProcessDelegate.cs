namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Tiers one field of a virtual set (ModelTiering.ProcessVirtualField).
    /// </summary>
    public delegate void VirtualFieldProcessDelegate(BL.Core.Interface.IField field);
}
