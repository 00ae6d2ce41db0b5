/*
 * Carries the result of an OAuth sign-in: the application info given at construction, the
 * authenticated principal, and the identity, access and refresh tokens. Only LoginResult raises a
 * change notice; the principal and tokens are plain properties.
 */
using System.Security.Claims;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.Security.SamlCommonUtility.Models;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class OAuthLoginContext : ContextBase
    {
        /// <summary>
        /// Gets and sets ClaimsPrincipal of authenticated user
        /// </summary>
        public ClaimsPrincipal User { get; set; }
        public string IdentityToken { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        
        /// <summary>
        /// Set once by the constructor and read-only afterwards.
        /// </summary>
        public OAuthApplicationInfo AppInfo { get; }

        public OAuthLoginContext(OAuthApplicationInfo applicationInfo)
        {
            AppInfo = applicationInfo;
        }

        private OAuthLoginResult loginResult;

        public OAuthLoginResult LoginResult
        {
            get => loginResult;
            set
            {
                if (value != loginResult)
                {
                    loginResult = value;
                    RaisePropertyChanged(nameof(LoginResult));
                }
            }
        }
    }
}
