using System;

namespace Id.Common.Serialization
{
    /// <summary>
    /// Denotes that a property is write only and can not be read. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class JsonWriteOnlyAttribute : Attribute
    {        
    }
}
