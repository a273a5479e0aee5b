using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "citabaq" rows.
    /// </summary>
    public interface ICisternAbacusManager : IManager<citabaq, uint>
    {
    }
}
