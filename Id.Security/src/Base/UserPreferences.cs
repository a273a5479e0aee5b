using System;
using System.Collections.Generic;

namespace Id.Security.Base
{
    /// <summary>
    /// Wrapper around a dictionary of preferences.
    /// </summary>
    [Serializable]
    public class UserPreferences
    {
        private IDictionary<string, object> preferences;

        public IDictionary<string, object> Preferences
        {
            get
            {
                return preferences;
            }
            set
            {
                preferences = value;
            }
        }

        public object this[string idx]
        {
            get
            {
                return preferences[idx];
            }
            set
            {
                // The indexer setter adds a new key or replaces the value of an existing one.
                // Reading a missing key throws
                // KeyNotFoundException.
                preferences[idx] = value;
            }
        }

        public UserPreferences()
        {
            preferences = new Dictionary<string, object>();
        }
    }
}
