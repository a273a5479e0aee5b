using System;

namespace Id.Common.Serialization
{
    /// <summary>
    /// Denotes that a property cannot be patched, only read complete.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class JsonNonPatchableAttribute : Attribute
    {        
    }
}
