using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "fichcpl" rows.
    /// </summary>
    public interface IFurtherInformationsManager : IManager<fichcpl, uint>
    {
    }
}
