/*
 * Shows the current user's name and roles, with an error text for each that is supplied from
 * outside. The user name shown does not come from its backing field: it is the runtime's working
 * user name when user-name authentication is active, and the Windows account name otherwise. The
 * indexer reports errors for UserName and UserRoles only, and CleanErrors clears both texts
 * together with the base errors.
 */
using System;
using System.Security.Principal;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using Pritatro.CommonCPS.RadioManagement.Global;

    public class RoleSetting : UIModelBase
    {
        private string userName;

        public string UserName
        {
            get
            {
                // The authentication type is compared as a string with the enum member's name, so
                // the match is ordinal and case-sensitive.
                if (RuntimeInfo.WorkingAuthenticationMethodType.Equals(AuthenticationMethod.UserName.ToString()))
                {
                    return RuntimeInfo.WorkingUserName;
                }
                else
                {
                    return WindowsIdentity.GetCurrent().Name;
                }
            }
            set
            {
                if (value != userName)
                {
                    userName = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("UserName");
                    }
                }
            }
        }

        public string UserNameError { get; set; }

        private string userRoles;

        public string UserRoles
        {
            get { return userRoles; }
            set
            {
                if (value != userRoles)
                {
                    userRoles = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("UserRoles");
                    }
                }
            }
        }

        public string UserRolesError { get; set; }

        public override string this[string propertyName]
        {
            get
            {
                // Any other property name returns empty without calling Validate.
                switch (propertyName)
                {
                    case "UserName":
                        // Validate receives the error text set from outside; when it returns
                        // false, the base Error text is shown.
                        if (!Validate(UserNameError))
                        {
                            return Error;
                        }
                        break;
                    case "UserRoles":
                        if (!Validate(UserRolesError))
                        {
                            return Error;
                        }
                        break;
                    default:
                        return String.Empty;
                }
                return String.Empty;
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            UserNameError = String.Empty;
            UserRolesError = String.Empty;
        }
    }
}
