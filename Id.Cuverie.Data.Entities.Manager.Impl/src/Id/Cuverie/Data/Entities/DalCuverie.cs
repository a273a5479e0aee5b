/*
 * Binds the Entities model to a tenant-scoped Entity Framework data access wrapper. It passes the
 * tenant to the base constructor and supplies the two context names the base class asks for by
 * default.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities
{
    public class DalCuverie : AbstractEfMySqlDalWrapper<Model.Entities>, IDalCuverie
    {
        public DalCuverie(TenantInfo tenant) : base(tenant) { }

		#region Overrides of AbstractEfDalWrapper<Entities>
        
		protected override string[] GetDefaultContextNames() { return DefaultContextNames; }
		private static readonly string[] DefaultContextNames = { "Entities","iDCuvePro" };

		#endregion

    }
}
