/*
 * Manager contract for pcepage rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Base;

public interface IGrapeVarietyManager : IManager<pcepage, uint>
{
}
