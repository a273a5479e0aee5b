/*
 * Business key for preplps records identified by an Identifier; ToPrimaryKey wraps that value in a
 * PassTicketPk for record lookup.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Stocks;

public class PassTicketKey : AbstractIdentifierBusinessKey<preplps>
{
    public override IPrimaryKey<preplps> ToPrimaryKey()
    {
        return new PassTicketPk { Identifier = Identifier };
    }
}
