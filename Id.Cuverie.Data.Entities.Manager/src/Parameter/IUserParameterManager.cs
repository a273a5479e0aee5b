using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    /// <summary>
    /// Manager contract for the "parutilis" rows.
    /// </summary>
    public interface IUserParameterManager : IManager<parutilis, uint>
    {
    }
}
