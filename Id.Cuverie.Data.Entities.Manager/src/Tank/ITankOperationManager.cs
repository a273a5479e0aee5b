using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    /// <summary>
    /// Manager contract for the "cuvope" rows.
    /// </summary>
    public interface ITankOperationManager : IManager<cuvope, uint>
    {
    }
}
