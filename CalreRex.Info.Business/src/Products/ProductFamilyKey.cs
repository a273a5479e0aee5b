/*
 * Business key for product families that turns the inherited Code into the primary-key object for
 * the family table.
 */
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Base.Business;
using CalreRex.Data.Base.Model;
using BriroDor.Base;

using Id.Service.Base;

namespace CalreRex.Info.Business.Products
{
    public class ProductFamilyKey : AbstractCodeBusinessKey<pfampro>
    {
        public override IPrimaryKey<pfampro> ToPrimaryKey()
        {
            return new ProductFamilyPk { Code = Code };
        }
    }
}
