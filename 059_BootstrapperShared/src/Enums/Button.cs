/*
 * Enum naming the Back, Cancel and Next buttons, valued 0 to 2 in declaration order.
 */
namespace Bootstrapper.Shared.Enums
{
    public enum Button
    {
        Back,
        Cancel,
        Next
    }
}
