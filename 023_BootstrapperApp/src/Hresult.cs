/*
 * Reports success for any non-negative status, since HRESULT failures set the sign bit.
 */
namespace BootstrapperApp;

internal class Hresult
{
    public static bool Succeeded(int status)
    {
        return status >= 0;
    }
}
