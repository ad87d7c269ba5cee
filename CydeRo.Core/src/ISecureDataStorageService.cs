/*
 * Async getters and setters for four strings: app token, user token, username and password. Each
 * is set on its own, so nothing in the interface ties a stored username to a stored password.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface ISecureDataStorageService
    {
        Task<string> GetAppAuthenticationToken();
        Task SetAppAuthenticationToken(string appAuthenticationToken);

        Task<string> GetUserAuthenticationToken();
        Task SetUserAuthenticationToken(string userAuthenticationToken);

        Task<string> GetUsername();
        Task SetUsername(string username);

        Task<string> GetUserPassword();
        Task SetUserPassword(string password);
    }
}
