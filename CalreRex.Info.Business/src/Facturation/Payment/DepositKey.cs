/*
 * Business key for the prement entity; it turns its Identifier into a DepositPk primary key,
 * copying only the Identifier value.
 */
using BriroDor.Base;
using Id.Common.Tools;
using Id.Service.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;

namespace CalreRex.Info.Business.Facturation.Payment
{
    public class DepositKey : AbstractIdentifierBusinessKey<prement>
    {
        public override IPrimaryKey<prement> ToPrimaryKey()
        {
            return new DepositPk() 
            {
                Identifier = Identifier
            };
        }

    }
}
