using System;

namespace Id.Common.Serialization
{
    /// <summary>
    /// Specifies that this property is read only and cannot be patched
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class JsonReadOnlyAttribute : Attribute
    {        
    }
}
