/*
 * Reads and writes the app token, user token, username and password through a secure preferences
 * store, keeping the first three in memory after their first read or write. Each getter and setter
 * runs its synchronous store call on the thread pool via Task.Run and returns that task. Each
 * cached value has its own lock, shared by its getter and setter, so a read cannot see a
 * half-finished update and different values never block one another. A null passed to a setter
 * deletes the stored key and clears the cache; the password is never cached.
 */
using System.Threading.Tasks;
using QuasaDex.Security.Core.SecureStorage;

namespace CydeRo.Core
{
    public class SecureDataStorageService : ISecureDataStorageService
    {
        /// <summary>
        /// Store keys; renaming one leaves values saved under the old key unreachable.
        /// </summary>
        private const string AppAuthenticationTokenKey = "AppAuthenticationToken";
        private const string UserAuthenticationTokenKey = "UserAuthenticationToken";
        private const string UsernameKey = "Username";
        private const string UserPasswordKey = "UserPassword";

        private readonly INMSecureUserPreferencesService _secureUserPreferencesService;

        /// <summary>
        /// In-memory copies; null means not loaded yet or cleared, so the next getter reads the
        /// store.
        /// </summary>
        private string _appAuthenticationToken;
        private string _userAuthenticationToken;
        private string _username;

        private readonly object _appAuthenticationTokenLock = new object();
        private readonly object _userAuthenticationTokenLock = new object();
        private readonly object _usernameLock = new object();

        /// Constructor

        public SecureDataStorageService(INMSecureUserPreferencesService secureUserPreferencesService)
        {
            _secureUserPreferencesService = secureUserPreferencesService;
        }

        /// ISecureDataStorageService implementation

        public Task<string> GetAppAuthenticationToken()
        {
            return Task.Run(() =>
            {
                lock (_appAuthenticationTokenLock)
                {
                    // Null triggers a store read; if the store also yields null, nothing is cached
                    // and every later call reads the store again until a token is set.
                    if (_appAuthenticationToken == null)
                    {
                        _appAuthenticationToken = _secureUserPreferencesService.GetString(AppAuthenticationTokenKey);
                    }

                    return _appAuthenticationToken;
                }
            });
        }

        public Task<string> GetUserAuthenticationToken()
        {
            return Task.Run(() =>
            {
                lock (_userAuthenticationTokenLock)
                {
                    if (_userAuthenticationToken == null)
                    {
                        _userAuthenticationToken = _secureUserPreferencesService.GetString(UserAuthenticationTokenKey);
                    }

                    return _userAuthenticationToken;
                }
            });
        }

        public Task<string> GetUsername()
        {
            return Task.Run(() =>
            {
                lock (_usernameLock)
                {
                    if (_username == null)
                    {
                        _username = _secureUserPreferencesService.GetString(UsernameKey);
                    }

                    return _username;
                }
            });
        }

        public Task<string> GetUserPassword()
        {
            // Each call reads the store directly, so a newly set password is visible at once with
            // no cache to clear.
            return Task.Run(() =>
            {
                // No lock since not shared data
                return _secureUserPreferencesService.GetString(UserPasswordKey);
            });
        }

        public Task SetAppAuthenticationToken(string appAuthenticationToken)
        {
            return Task.Run(() =>
            {
                lock (_appAuthenticationTokenLock)
                {
                    // A non-null value is written to the store before the cache, so if PutString
                    // throws, the cache keeps its old value.
                    if (appAuthenticationToken != null)
                    {
                        _secureUserPreferencesService.PutString(AppAuthenticationTokenKey, appAuthenticationToken);

                        // Do this here so the storage doesn't have to be read again later
                        _appAuthenticationToken = appAuthenticationToken;
                    }
                    else
                    {
                        // Do this first to prevent returning a cached value
                        _appAuthenticationToken = null;

                        // Holding the lock across both steps keeps GetAppAuthenticationToken from
                        // reloading the key between clearing the cache and removing it.
                        _secureUserPreferencesService.Remove(AppAuthenticationTokenKey);
                    }
                }
            });
        }

        public Task SetUserAuthenticationToken(string userAuthenticationToken)
        {
            return Task.Run(() =>
            {
                lock (_userAuthenticationTokenLock)
                {
                    if (userAuthenticationToken != null)
                    {
                        _secureUserPreferencesService.PutString(UserAuthenticationTokenKey, userAuthenticationToken);

                        // Do this here so the storage doesn't have to be read again later
                        _userAuthenticationToken = userAuthenticationToken;
                    }
                    else
                    {
                        // Do this first to prevent returning a cached value
                        _userAuthenticationToken = null;

                        _secureUserPreferencesService.Remove(UserAuthenticationTokenKey);
                    }
                }
            });
        }

        public Task SetUsername(string username)
        {
            return Task.Run(() =>
            {
                lock (_usernameLock)
                {
                    if (username != null)
                    {
                        // Same pattern as the token setters: an empty string is not null, so it is
                        // stored and cached rather than removing the key.
                        _secureUserPreferencesService.PutString(UsernameKey, username);

                        // Do this here so the storage doesn't have to be read again later
                        _username = username;
                    }
                    else
                    {
                        // Do this first to prevent returning a cached value
                        _username = null;

                        _secureUserPreferencesService.Remove(UsernameKey);
                    }
                }
            });
        }

        public Task SetUserPassword(string password)
        {
            return Task.Run(() =>
            {
                // No lock since not shared data
                if (password != null)
                {
                    // Without a lock, two concurrent SetUserPassword calls may finish in either
                    // order, and the last one to reach the store wins.
                    _secureUserPreferencesService.PutString(UserPasswordKey, password);
                }
                else
                {
                    _secureUserPreferencesService.Remove(UserPasswordKey);
                }
            });
        }
    }
}
