/*
 * Manager contract for prubcat rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Contracts;

public interface IRubricCategoryManager : IManager<prubcat, uint>
{
}
