/*
 * Sets the editable, applicable and error properties of an IP program system, both for a stored
 * system and for the add model. The flags depend only on SystemType. Errors come from the IP
 * program system validation service, either through an out string or through a CommonException
 * turned into resource text. The add model builds a temporary system, runs both steps on it and
 * copies its error texts back, so the same rules serve both models.
 */
using System.ComponentModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class IpProgramSystemContextValidator : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            // The service is taken from the container by an as-cast. Models other than the two
            // cases below are ignored.
            var service = ServiceContainer.Instance.IpProgramSystemService as IIpProgramSystemValidationService;
            switch (uiModel)
            {
                case IPProgramSystem sys:
                    this.SetIPProgramSystemIsEditableProperties(sys);
                    // A null event refreshes only the flags; errors are computed only after an
                    // actual property change.
                    if (e != null)
                    {
                        this.SetIPProgramSystemErrorProperties(service, sys);
                    }
                    break;
                case AddIPProgramSystemContext sys:
                    // Builds a system from the add model's fields. When this returns null, nothing
                    // is set and the model keeps its old errors.
                    var iPProgramSystem = sys.GenerateIPProgramSystem();
                    if (iPProgramSystem != null)
                    {
                        SetIPProgramSystemIsEditableProperties(iPProgramSystem);
                        if (e != null)
                        {
                            SetIPProgramSystemErrorProperties(service, iPProgramSystem);
                        }
                        // Only these five errors are copied back. The add model's own editable
                        // flags are not set from the temporary system.
                        sys.PortError = iPProgramSystem.PortError;
                        sys.NetworkIDError = iPProgramSystem.NetworkIDError;
                        sys.AuthenticationKeyError = iPProgramSystem.AuthenticationKeyError;
                        sys.AliasError = iPProgramSystem.AliasError;
                        sys.HostNameOrAddressError = iPProgramSystem.HostNameOrAddressError;
                    }
                    break;
            }
        }

        /// <summary>
        /// The alias is checked for every type, and the remaining checks depend on SystemType. Each
        /// check has its own try block, so a failing field still lets the others run. Fields not
        /// checked for the current type keep whatever error they already had. For example, after a
        /// change from LTR to DMR, the authentication key error is not reset here.
        /// </summary>
        protected void SetIPProgramSystemErrorProperties(IIpProgramSystemValidationService service, IPProgramSystem sys)
        {
            string error;
            try
            {
                service.ValidateIPProgramSystemAlias(sys.Alias, out error);
                sys.AliasError = error;
            }
            catch (CommonException e)
            {
                sys.AliasError = this.GetCommonExceptionMessgaeFromRepository(e);
            }

            switch (sys.SystemType)
            {
                // MOTOTRBO accepts only an IPv4 address, not a host name. It also validates the
                // network ID, and the port with the DMR3 port rule.
                case IPProgramSystemType.MOTOTRBO:
                    //validate HostName
                    try
                    {
                        service.ValidateIPProgramSystemIPv4Address(sys.HostNameOrAddress, out error);
                        sys.HostNameOrAddressError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.HostNameOrAddressError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }
                    //validate NetworkID
                    try
                    {
                        service.ValidateIPProgramSystemNetworkID(sys.NetworkID, out error);
                        sys.NetworkIDError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.NetworkIDError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }

                    //validat port
                    try
                    {
                        service.ValidateDMR3IPProgramSystemPort(sys.Port, out error);
                        sys.PortError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.PortError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }
                    break;
                // LTR allows a host name or an IPv4 address, checks the authentication key, and
                // uses the LE port rule.
                case IPProgramSystemType.LTR:
                    //validate HostNameOrAddress
                    try
                    {
                        service.ValidateIPProgramSystemHostNameOrIPv4Address(sys.HostNameOrAddress, out error);
                        sys.HostNameOrAddressError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.HostNameOrAddressError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }
                    //validate authKey
                    try
                    {
                        service.ValidateIPProgramSystemAuthenticationKey(sys.AuthenticationKey, out error);
                        sys.AuthenticationKeyError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.AuthenticationKeyError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }

                    //validate port
                    try
                    {
                        service.ValidateLEIPProgramSystemPort(sys.Port, out error);
                        sys.PortError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.PortError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }
                    break;
                // DMR checks only the address. Other types get the alias check alone.
                case IPProgramSystemType.DMR:
                    //validate HostNameOrAddress
                    try
                    {
                        service.ValidateIPProgramSystemIPv4Address(sys.HostNameOrAddress, out error);
                        sys.HostNameOrAddressError = error;
                    }
                    catch (CommonException e)
                    {
                        sys.HostNameOrAddressError = this.GetCommonExceptionMessgaeFromRepository(e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears the six type-dependent flags first, so switching type never leaves flags from the
        /// previous type set. It then enables them by type: MOTOTRBO gets network ID and port, LTR
        /// gets authentication key and port, and DMR and others get neither. Alias and host stay
        /// editable for all types.
        /// </summary>
        protected void SetIPProgramSystemIsEditableProperties(IPProgramSystem sys)
        {
            sys.IsAuthenticationKeyEditable = false;
            sys.IsAuthenticationKeyApplicable = false;
            sys.IsNetworkIDEditable = false;
            sys.IsNetworkIDApplicable = false;
            sys.IsPortEditable = false;
            sys.IsPortApplicable = false;
            switch (sys.SystemType)
            {
                case IPProgramSystemType.MOTOTRBO:
                    sys.IsNetworkIDEditable = true;
                    sys.IsNetworkIDApplicable = true;
                    sys.IsPortEditable = true;
                    sys.IsPortApplicable = true;
                    break;
                case IPProgramSystemType.LTR:
                    sys.IsAuthenticationKeyEditable = true;
                    sys.IsAuthenticationKeyApplicable = true;
                    sys.IsPortEditable = true;
                    sys.IsPortApplicable = true;
                    break;

            }
            sys.IsAliasEditable = true;
            sys.IsHostNameOrAddressEditable = true;
        }

        /// <summary>
        /// Has no null check. It is reached only from catch blocks, where the caught exception is
        /// never null.
        /// </summary>
        string GetCommonExceptionMessgaeFromRepository(CommonException exception)
        {
            return Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(exception.ErrorId, null);
        }
    }
}
