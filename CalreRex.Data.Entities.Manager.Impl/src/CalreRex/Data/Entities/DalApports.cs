using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities
{
    /// <summary>
    /// Implémente le Dal Wrapper spécifique pour entities Apports
    /// </summary>
    public class DalApports : AbstractEfMySqlDalWrapper<global::CalreRex.Data.Entities.Model.Entities>, IDalApports
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="tenant">Informations du tenant requis pour construire le dal core</param>
        public DalApports(TenantInfo tenant) : base(tenant)
        {
        }

        /// <summary>
        /// Noms des contextes
        /// </summary>
        protected override string[] GetDefaultContextNames()
        {
            // Supplies the context names to the base wrapper, which builds its context from them.
            return DefaultContextNames;
        }

        /// <summary>
        /// Only the "Entities" context is declared. The array is static and returned as is, so
        /// every instance and caller shares it and any change to it affects them all.
        /// </summary>
        private static readonly string[] DefaultContextNames = { "Entities" };
    }

}
