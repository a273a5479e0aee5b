/*
 * Business key for plotstk records identified by a code; ToPrimaryKey turns it into a BatchPk
 * carrying the same Code.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Stocks;

public class BatchKey : AbstractCodeBusinessKey<plotstk>
{
    public override IPrimaryKey<plotstk> ToPrimaryKey()
    {
        return new BatchPk { Code = Code };
    }
}
