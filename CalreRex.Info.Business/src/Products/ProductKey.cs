/*
 * Business key for products that turns its code into a ProductPk for looking up pprorec rows.
 */
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Products
{
    public class ProductKey : AbstractCodeBusinessKey<pprorec>
    {
        public override IPrimaryKey<pprorec>? ToPrimaryKey()
        {
            return new ProductPk { Code = this.Code };
        }
    }
}
