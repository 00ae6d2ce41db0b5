/*
 * Contract for storing one bearer token with a lifetime and reading it back.
 */
namespace IdmClient.IdmService
{
    public interface IAccessTokenCache
    {
        void AddToken(string accessToken, int expiresInSeconds);
        string GetToken();
    }

}
