/*
 * Manager contract for pcompro rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Base;

public interface IGrapeVarietyTownDataManager : IManager<pcompro, uint>
{
}
