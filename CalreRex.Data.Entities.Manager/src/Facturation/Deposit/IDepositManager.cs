/*
 * Declares one async read of FullDeposit lists from prement, filtered by FindOptions, with details
 * on request.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

public interface IDepositManager : IManager<prement, uint>
{
    Task<IList<FullDeposit>> GetFullDeposits(ILanteNiaDal dal, FindOptions options, bool withDetails);
}
