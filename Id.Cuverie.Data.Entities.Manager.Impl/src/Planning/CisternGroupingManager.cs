/*
 * Adds no members of its own; the constructor only passes "REGREV" to the AbstractTabledManager
 * base constructor.
 */
using Id.Cuverie.Data.Entities.Manager.Impl.Base;
using Id.Cuverie.Data.Entities.Manager.Planning;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Planning
{
  public class CisternGroupingManager : AbstractTabledManager, ICisternGroupingManager
  {
    public CisternGroupingManager() : base("REGREV") { }
  }
}
