/*
 * Token-keyed store of logins, serialized as a whole by LoginRepositoryPersitenceHelper.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Security.Base;

namespace Id.Security.Storage
{
    [Serializable]
    public class UserLoginRepository
    {
        [JsonInclude]
        [JsonObjectCreationHandling(JsonObjectCreationHandling.Populate)]
        public IDictionary<string, UserLogin> logins;

        public UserLoginRepository()
        {
            logins = new ConcurrentDictionary<string, UserLogin>();
        }

        public UserLogin Get(string tokenId)
        {
            // An unknown token returns null.
            logins.TryGetValue(tokenId, out UserLogin login);
            return login;
        }

        public void Set(string tokenId, UserLogin login)
        {
            logins[tokenId] = login;
        }

        public void Remove(string tokenId)
        {
            // Removing a token that is not present does nothing.
            logins.Remove(tokenId);
        }

        public void Clear()
        {
            logins.Clear();
        }
    }
}
