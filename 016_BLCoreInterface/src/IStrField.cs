/*
 * Declares the string field contract: a value with a settable default and a get-only original
 * default, a settable MaxLength with its constraint, kind flags, forced setting and string
 * parsing.
 */
namespace BL.Core.Interface
{
    /// <summary>
    /// A string field; BLStringField is its implementation.
    /// </summary>
    public interface IStrField : IField
    {
        string Value { get; set; }
        string Default { get; set; }
        string DefaultOriginal { get; }
        int MaxLength { get; set; }
        bool IsIPAddrField { get; set; }
        bool IsLocalizationField { get; set; }
        bool IsGeneralStringField { get; set; }
        ConsMethodInfo ConMaxLengthConstraint { get; }
        void ForceSetValue(string value);
        bool TryParseStringValueToValue(string strValue, out string tValue);
    }
}
