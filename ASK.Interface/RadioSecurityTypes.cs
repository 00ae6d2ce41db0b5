namespace ASK.Interface
{
    /// <summary>
    /// The advanced system key data of a radio (RadioSecurityData). No caller reads it through the
    /// interface yet, so it declares no member.
    /// </summary>
    public interface IRadioSecurityData
    {
    }

    /// <summary>
    /// One system of a radio's advanced system key data. No caller reads a member yet.
    /// </summary>
    public interface IAskSystem
    {
    }

    /// <summary>
    /// How a radio's data is protected by its system key. No caller names a value yet.
    /// </summary>
    public enum ProtectionOption
    {
    }
}
