/*
 * Manager contract for pdrecde rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Declarative;

public interface IHarvestDeclarationDetailManager : IManager<pdrecde, uint>
{
}
