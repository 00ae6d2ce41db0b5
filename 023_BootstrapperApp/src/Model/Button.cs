/*
 * Wizard navigation buttons, passed as the PageToVisibilityConverter parameter.
 */
namespace BootstrapperApp.Model
{
    public enum Button
    {
        Back,
        Cancel,
        Next
    }
}
