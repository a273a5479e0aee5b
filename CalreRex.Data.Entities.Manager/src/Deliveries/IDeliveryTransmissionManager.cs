/*
 * Manager contract for papxemt rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public interface IDeliveryTransmissionManager : IManager<papxemt, uint>
{
}
