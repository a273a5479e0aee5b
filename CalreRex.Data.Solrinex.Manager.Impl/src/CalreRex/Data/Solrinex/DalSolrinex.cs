using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;

namespace CalreRex.Data.Solrinex
{
    /// <summary>
    /// Data-access entry point for the Solrinex model, bound to one tenant and to the "Solrinex" context
    /// name.
    /// </summary>
    public class DalSolrinex : AbstractEfMySqlDalWrapper<Model.Entities>, IDalSolrinex
    {
        /// <summary>
        /// Shared static array returned on every call, so callers must not modify it.
        /// </summary>
        private static readonly string[] DefaultContextNames = ["Solrinex"];

        public DalSolrinex(TenantInfo tenant) : base(tenant)
        {
        }

        protected override string[] GetDefaultContextNames()
        {
            return DefaultContextNames;
        }
    }
}
