/*
 * Manager contract for pregcru rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Base;

public interface IVineyardGroupingManager : IManager<pregcru, uint>
{
}
