using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    /// <summary>
    /// Names fixed for the whole client: the culture that log and error texts are formatted in,
    /// whatever language the user chose.
    /// </summary>
    public static class PredefinedName
    {
        public static readonly CultureInfo DefaultCulture = CultureInfo.InvariantCulture;
    }
}
