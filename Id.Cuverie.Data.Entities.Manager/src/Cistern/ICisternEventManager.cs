using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "mceven" rows.
    /// </summary>
    public interface ICisternEventManager : IManager<mceven, uint>
    {
    }
}
