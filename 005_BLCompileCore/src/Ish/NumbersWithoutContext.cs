namespace BL.Compile.Core.Ish
{
    /// <summary>
    /// Numbers used as they are, with no meaning beyond their value.
    /// </summary>
    internal static class NumbersWithoutContext
    {
        internal static class Constants
        {
            internal const int BitsInByte = 8;
        }
    }
}
