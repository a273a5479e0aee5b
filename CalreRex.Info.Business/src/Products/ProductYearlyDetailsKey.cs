/*
 * Business key for a yearly product detail that turns its inherited code and required Year into
 * the two-part ProductYearlyDetailsPk.
 */
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using Id.Service.Base;

namespace CalreRex.Info.Business.Products
{
    public class ProductYearlyDetailsKey : AbstractCodeBusinessKey<pprovaa>
    {
        public required string Year { get; set; }

        public override BriroDor.Base.IPrimaryKey<pprovaa> ToPrimaryKey()
        {
            return new ProductYearlyDetailsPk()
            {
                Code = Code,
                Year = Year,
            };
        }
    }
}
