/*
 * Carries a validated user's identifier, display name and short name, plus a per-user preference
 * dictionary.
 */
using System.Collections.Generic;

namespace Id.Cuverie.Services.Auth
{
    public class UserDescription
    {
        private IDictionary<string, object> preferences; 

        public string Identifier { get; set; }
        public string DisplayName { get; set; }
        public string ShortName { get; set; }

        public UserDescription()
        {
            preferences = new Dictionary<string, object>();
        }

        public IDictionary<string, object> Preferences
        {
            get
            {
                return preferences;
            }
            private set
            {
                preferences = value;
            }
        }

        public object this[string key]
        {
            get { return preferences[key]; }
            // The setter adds rather than assigns, so setting an existing key throws
            // ArgumentException; the getter throws KeyNotFoundException for a missing key.
            set { preferences.Add(key, value); }
        }
    }
}
