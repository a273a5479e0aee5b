/*
 * Marker contract: IManager over prdtdoc and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

public interface IDepositDetailDocumentManager : IManager<prdtdoc, uint>
{
}
