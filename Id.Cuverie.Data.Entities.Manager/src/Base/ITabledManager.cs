using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "tabled" rows.
    /// </summary>
    public interface ITabledManager : IManager<tabled, uint>
    {
        string EntityName { get; }
    }
}
