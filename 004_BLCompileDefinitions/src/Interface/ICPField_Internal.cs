namespace BL.Compile.Definitions.Interface
{
    /// <summary>
    /// What the compile core does to a field that CPDocument's users may not: fill it with a value
    /// read from the codeplug image.
    /// </summary>
    public interface ICPField_Internal
    {
        bool IsInited { get; }

        void AssignValue(object value);
    }
}
