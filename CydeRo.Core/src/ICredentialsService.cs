/*
 * Stores a username and password pair; the void method returns no result to check.
 */
namespace CydeRo.Core {
    public interface ICredentialsService {
        void StoreCredentials(string username, string password);
    }
}
