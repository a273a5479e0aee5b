/*
 * Marker contract: IManager over ppmarcs and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Marc;

public interface IMarcManager : IManager<ppmarcs, uint>
{
}
