/*
 * Names three common set fields; IsCommonField reports, by exact case-sensitive match, whether a
 * string is one of them, and null gives false.
 */
namespace BL.Utility
{
    public static class SetCommonFieldConst
    {
        public const string SetName = "SetName";
        public const string Comments = "Comments";
        public const string LastModifiedDate = "LastModifiedDate";

        public static bool IsCommonField(this string Name)
        {
            if (Name == SetName || Name == Comments || Name == LastModifiedDate)
            {
                return true;
            }

            return false;
        }
    }
}
