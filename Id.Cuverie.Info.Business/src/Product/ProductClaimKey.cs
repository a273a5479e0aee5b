/*
 * Business key for a claim record: its code is copied into a ProductClaimPk, the primary key under
 * which the revend entity is looked up.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Product;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Product
{
    public class ProductClaimKey : AbstractCodeBusinessKey<revend>
    {
        public override IPrimaryKey<revend> ToPrimaryKey()
        {
            return new ProductClaimPk { Code = this.Code };
        }
    }
}
