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
                // The indexer setter uses Add, so assigning a key that already exists throws
                // ArgumentException instead of replacing the value. Reading a missing key throws
                // KeyNotFoundException.
                preferences.Add(idx, value);
            }
        }

        public UserPreferences()
        {
            preferences = new Dictionary<string, object>();
        }
    }
}
