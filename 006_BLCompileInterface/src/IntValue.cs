/*
 * Declares an empty public class with no members or behavior.
 */
namespace BL.Compile.Interface
{
    public class IntValue
    {
    }
}
