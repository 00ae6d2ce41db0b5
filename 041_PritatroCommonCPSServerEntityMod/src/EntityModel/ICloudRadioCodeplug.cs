namespace Pritatro.CommonCPS.Server.EntityModel.EntityModel
{
    /// <summary>
    /// Marks a codeplug of a radio family that can be programmed from the cloud (Matrix, APX).
    /// </summary>
    public interface ICloudRadioCodeplug
    {
    }
}
