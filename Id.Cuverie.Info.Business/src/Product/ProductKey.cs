/*
 * Business key for a product, identified by its code and turned into the product primary key for
 * lookups.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Product;

public class ProductKey : AbstractCodeBusinessKey<produit>
{
    public override IPrimaryKey<produit> ToPrimaryKey()
    {
        return new ProductPk {Code = Code};
    }
}
