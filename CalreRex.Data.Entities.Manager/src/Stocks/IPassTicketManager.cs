/*
 * Marker contract: IManager over preplps and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface IPassTicketManager : IManager<preplps, uint>
{
}
