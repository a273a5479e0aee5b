/*
 * Turns a great family's business Code into a ProductMasterFamilyPk, the primary key for gfampro
 * rows.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Product
{
    public class ProductGreatFamilyKey : AbstractCodeBusinessKey<gfampro>
    {
        public override IPrimaryKey<gfampro> ToPrimaryKey() => new ProductMasterFamilyPk
        {
            Code = Code
        };
    }
}
