/*
 * Business key for pappell records whose primary key is built from the inherited Code alone.
 */
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using Id.Service.Base;

namespace CalreRex.Info.Business.Products
{
    public class RankingKey : AbstractCodeBusinessKey<pappell>
    {
        public override BriroDor.Base.IPrimaryKey<pappell> ToPrimaryKey()
        {
            return new RankingPk()
            {
               Code = Code,
            };
        }
    }
}
