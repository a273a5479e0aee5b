/*
 * Manager contract for partass rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Articles;

public interface IArticleAssociationManager : IManager<partass, uint>
{
}
