// Stand-in for the app's recipe backend: users, registrations, favourite lists, notes, unlocks and views, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace CydeRo.Backend
{
    public class User
    {
        public string Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public IList<string> Roles { get; set; }
    }

    public class FavoriteList
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<KeyValuePair<string, DateTime>> Recipes { get; } = new List<KeyValuePair<string, DateTime>>();
    }

    public class Store
    {
        private class Registration
        {
            public User User;
            public string Code;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Registration> _registrations = new Dictionary<string, Registration>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<FavoriteList>> _lists = new Dictionary<string, List<FavoriteList>>();
        private readonly Dictionary<string, string> _notes = new Dictionary<string, string>();
        private readonly HashSet<string> _unlocks = new HashSet<string>();
        private readonly Dictionary<string, List<string>> _views = new Dictionary<string, List<string>>();
        private long _nextListId = 5000001;

        private static string Key(string userId, string oid) => userId + "/" + oid;

        public User FindUser(string email)
        {
            lock (_lock)
            {
                return email != null && _users.TryGetValue(email, out var user) ? user : null;
            }
        }

        /// <summary>Adds a confirmed account. Registration gives no role; roles come only from a caller in-process.</summary>
        public User AddUser(string email, string password, string firstName, string lastName, params string[] roles)
        {
            var user = new User { Id = Guid.NewGuid().ToString(), Email = email, Password = password, FirstName = firstName, LastName = lastName, Roles = roles.ToList() };
            lock (_lock)
            {
                _users[email] = user;
                _registrations.Remove(email);
            }
            return user;
        }

        /// <summary>Keeps a registration until it is confirmed; returns the 7-digit code to send.</summary>
        public string StartRegistration(string email, string password, string firstName, string lastName)
        {
            var code = RandomNumberGenerator.GetInt32(0, 10000000).ToString("D7");
            lock (_lock)
            {
                _registrations[email] = new Registration
                {
                    User = new User { Email = email, Password = password, FirstName = firstName, LastName = lastName },
                    Code = code,
                };
            }
            return code;
        }

        /// <summary>The code last sent for a pending registration, or null.</summary>
        public string PendingCode(string email)
        {
            lock (_lock)
            {
                return email != null && _registrations.TryGetValue(email, out var registration) ? registration.Code : null;
            }
        }

        public User ConfirmRegistration(string email, string code)
        {
            User pending;
            lock (_lock)
            {
                if (email == null || !_registrations.TryGetValue(email, out var registration) || registration.Code != code)
                {
                    return null;
                }
                pending = registration.User;
            }
            return AddUser(pending.Email, pending.Password, pending.FirstName, pending.LastName);
        }

        /// <summary>Gives the account a new random password and returns it, or null for an unknown e-mail.</summary>
        public string ResetPassword(string email)
        {
            lock (_lock)
            {
                if (email == null || !_users.TryGetValue(email, out var user))
                {
                    return null;
                }
                user.Password = "neu" + RandomNumberGenerator.GetInt32(10000000, 100000000);
                return user.Password;
            }
        }

        public IList<FavoriteList> Lists(string userId)
        {
            lock (_lock)
            {
                return _lists.TryGetValue(userId, out var lists) ? lists.ToList() : new List<FavoriteList>();
            }
        }

        public FavoriteList List(string userId, long id) => Lists(userId).FirstOrDefault(l => l.Id == id);

        /// <summary>Creates a list for id 0, else renames the user's list with that id (null if there is none).</summary>
        public FavoriteList SaveList(string userId, long id, string name, string description)
        {
            lock (_lock)
            {
                if (!_lists.TryGetValue(userId, out var lists))
                {
                    _lists[userId] = lists = new List<FavoriteList>();
                }
                var list = id == 0 ? null : lists.FirstOrDefault(l => l.Id == id);
                if (id == 0)
                {
                    list = new FavoriteList { Id = _nextListId++ };
                    lists.Add(list);
                }
                if (list != null)
                {
                    list.Name = name;
                    list.Description = description;
                }
                return list;
            }
        }

        public void SetFavorite(FavoriteList list, string oid, bool isFavorite)
        {
            lock (_lock)
            {
                var present = list.Recipes.Any(r => r.Key == oid);
                if (isFavorite && !present)
                {
                    list.Recipes.Add(new KeyValuePair<string, DateTime>(oid, DateTime.UtcNow));
                }
                else if (!isFavorite)
                {
                    list.Recipes.RemoveAll(r => r.Key == oid);
                }
            }
        }

        public IList<KeyValuePair<string, DateTime>> Favorites(FavoriteList list)
        {
            lock (_lock)
            {
                return list.Recipes.ToList();
            }
        }

        public string Note(string userId, string oid)
        {
            lock (_lock)
            {
                return _notes.TryGetValue(Key(userId, oid), out var note) ? note : null;
            }
        }

        /// <summary>Sets the note, or removes it for null/empty text; returns whether a note was there before.</summary>
        public bool SetNote(string userId, string oid, string text)
        {
            lock (_lock)
            {
                var existed = _notes.ContainsKey(Key(userId, oid));
                if (string.IsNullOrEmpty(text))
                {
                    _notes.Remove(Key(userId, oid));
                }
                else
                {
                    _notes[Key(userId, oid)] = text;
                }
                return existed;
            }
        }

        public void Unlock(string userId, string oid)
        {
            lock (_lock)
            {
                _unlocks.Add(Key(userId, oid));
            }
        }

        public bool IsUnlocked(string userId, string oid)
        {
            lock (_lock)
            {
                return userId != null && _unlocks.Contains(Key(userId, oid));
            }
        }

        public void Viewed(string userId, string oid)
        {
            lock (_lock)
            {
                if (!_views.TryGetValue(userId, out var views))
                {
                    _views[userId] = views = new List<string>();
                }
                views.Remove(oid);
                views.Insert(0, oid);
            }
        }

        /// <summary>Recipe oids the user opened, most recent first.</summary>
        public IList<string> LastViewed(string userId)
        {
            lock (_lock)
            {
                return _views.TryGetValue(userId, out var views) ? views.ToList() : new List<string>();
            }
        }
    }
}
