/*
 * Marker contract: IManager over pcalrib and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation;

public interface IBillingDocumentPaymentManager : IManager<pcalrib, uint>
{
}
