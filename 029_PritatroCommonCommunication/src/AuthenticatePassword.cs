namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The JSON body of a TELTERA password authentication request.
    /// </summary>
    public class AuthenticatePassword
    {
        public AuthenticatePassword(string password)
        {
            this.password = password;
        }

        public string password { get; set; }
    }
}
