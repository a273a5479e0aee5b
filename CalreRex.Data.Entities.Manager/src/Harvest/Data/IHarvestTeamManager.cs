/*
 * Marker contract: IManager over pequipe and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Data;

public interface IHarvestTeamManager : IManager<pequipe, uint>
{
}
