using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "tiecitint" rows.
    /// </summary>
    public interface ICisternThirdForbiddenManager : IManager<tiecitint, uint>
    {
    }
}
