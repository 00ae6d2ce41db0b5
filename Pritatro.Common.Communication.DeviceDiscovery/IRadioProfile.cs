namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The kind of radio a device detector found.
    /// </summary>
    public enum RadioType
    {
        G2Astro,
        PdcG5,
    }

    /// <summary>
    /// What a device detector knows of an attached radio: its product id, its kind and its id.
    /// A device factory creates the radio (IAlveVioice) from it.
    /// </summary>
    public interface IRadioProfile
    {
        string PID { get; set; }

        RadioType RadioType { get; set; }

        string RadioIdString { get; }
    }
}
