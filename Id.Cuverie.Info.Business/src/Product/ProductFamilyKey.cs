/*
 * Turns a product family's business Code into a ProductFamilyPk, the primary key for fampro rows.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Product
{
    public class ProductFamilyKey : AbstractCodeBusinessKey<fampro>
    {
        public override IPrimaryKey<fampro> ToPrimaryKey() => new ProductFamilyPk
        {
            Code = Code
        };
    }
}
