/*
 * Marker contract: IManager over pmodreg and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation.Payment;

public interface IPaymentMethodManager : IManager<pmodreg, uint>
{
}
