/*
 * Manager contract for pcomvaa rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Base;

public interface IYearlyDataTownManager : IManager<pcomvaa, uint>
{
}
