using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Manager contract for the "anaform" rows.
    /// </summary>
    public interface ISampleFormulaManager : IManager<anaform, uint>
    {
    }
}
