using Id.Cuverie.Data.Entities.Manager.Base;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the tabled rows of one table kind.
    /// </summary>
    public interface ICisternGroupingManager : ITabledManager
    {
    }
}
