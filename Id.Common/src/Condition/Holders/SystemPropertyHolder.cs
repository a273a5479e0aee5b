/*
 * Value holder that reads an environment variable by name on every access, so its value follows
 * changes to the process environment.
 */
using System;

namespace Id.Common.Condition.Holders
{
    /// <summary>
    ///<p>class for holding value from an environment variable (e.g. : PATH)</p>
    /// <since>1.0</since>
    /// </summary>
    public class SystemPropertyHolder : IValueHolder<string>
    {
        public string Property { get; set; }

        public SystemPropertyHolder() : this("") { }

        public SystemPropertyHolder(string propName)
        {
            Property = propName;
        }

        public string GetPropertyValue()
        {
            // GetEnvironmentVariable returns null when the variable isn't set, and conditions
            // using this holder then see a null reference.
            return Environment.GetEnvironmentVariable(Property);
        }

        public string Value
        {
            get
            {
                return GetPropertyValue();
            }
        }
    }
}
