using System;

namespace BriroDor.Base
{
    /// <summary>
    /// This class contains information linked to the tenant
    /// </summary>
    [Serializable]
    public class TenantInfo : ICloneable
    {
        /// <summary>
        /// The name of the current tenant, fi the variable is not set or null then the default tenant string will be used.
        /// </summary>
        public string Name { get; set; }

        public object Clone()
        {
            // Shallow copy; with only a string Name the clone is independent of the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Tenants are equal by name, so the per-request instances of one tenant find what the dal
        /// wrappers keep per tenant (their connection strings).
        /// </summary>
        public override bool Equals(object? obj) => obj is TenantInfo other && Name == other.Name;

        public override int GetHashCode() => Name?.GetHashCode() ?? 0;
    }
}
