/*
 * Manager contract for ptabfic rows keyed by uint, also exposing an entity name.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Query.Criteria;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public interface ITabficManager : IManager<ptabfic, uint>
{
    string EntityName { get; }
}
