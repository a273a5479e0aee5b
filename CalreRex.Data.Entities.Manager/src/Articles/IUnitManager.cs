/*
 * Manager contract for punifac rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Articles;

public interface IUnitManager : IManager<punifac, uint>
{
}
