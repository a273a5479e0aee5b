/*
 * A per-thread property bag. The static constructor fills the field only on the thread that first
 * touches the class, and other threads start with null, so each method checks for null and creates
 * the dictionary when needed.
 */
namespace Id.Common.Tools
{
    public static class ThreadContext
    {
        [ThreadStatic] private static IDictionary<string, object> Properties;

        static ThreadContext()
        {
            Properties = new Dictionary<string, object>();
        }

        public static bool Contains(string key)
        {
            if (Properties == null)
            {
                return false;
            }

            return Properties.ContainsKey(key);
        }

        public static object GetProperty(string key)
        {
            if (Properties == null)
            {
                Properties = new Dictionary<string, object>();
            }

            try
            {
                // A missing key returns null, the same as a stored null; a null key throws
                // ArgumentNullException.
                return Properties[key];
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        public static void SetProperty(string key, object value)
        {
            if (Properties == null)
            {
                Properties = new Dictionary<string, object>();
            }

            if (Properties.ContainsKey(key))
            {
                // Null removes an existing key. For an absent key the Add below stores a null
                // entry, after which Contains reports true.
                if (value == null)
                {
                    Properties.Remove(key);
                }
                else
                {
                    Properties[key] = value;
                }
            }
            else
            {
                Properties.Add(key, value);
            }
        }

        public static void Remove(string key)
        {
            if (Properties == null)
            {
                return;
            }

            Properties.Remove(key);
        }
    }
}
