namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Checks the fields of an IP program system; each check gives the error text when it fails.
    /// </summary>
    public interface IIpProgramSystemValidationService
    {
        bool ValidateIPProgramSystemAlias(string sysAlias, out string err);

        bool ValidateIPProgramSystemHostNameOrIPv4Address(string hostNameOrAddress, out string err);

        bool ValidateIPProgramSystemIPv4Address(string hostNameOrAddress, out string err);

        bool ValidateDMR3IPProgramSystemPort(int? port, out string err);

        bool ValidateLEIPProgramSystemPort(int? port, out string err);

        bool ValidateIPProgramSystemNetworkID(int? networkID, out string err);

        bool ValidateIPProgramSystemAuthenticationKey(string keyValue, out string err);
    }
}
