namespace Pritatro.CommonCPS.RadioManagement.UIModels.Key
{
    /// <summary>
    /// A key whose value is shown masked: the mask holds asterisks while the stored value is
    /// hidden, or the text the user typed.
    /// </summary>
    public interface IKeyValueObfuscation
    {
        string KeyValue { get; set; }

        string KeyValueMask { get; }

        void RaisePropertyChanged(string propertyName);
    }
}
