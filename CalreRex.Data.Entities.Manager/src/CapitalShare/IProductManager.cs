/*
 * Manager contract for pprocso rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

public interface IProductManager : IManager<pprocso, uint>
{
}
