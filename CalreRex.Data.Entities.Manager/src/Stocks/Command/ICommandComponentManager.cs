/*
 * Marker contract: IManager over pcstcmp and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Stocks.Command;

public interface ICommandComponentManager : IManager<pcstcmp, uint>
{
}
