using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    /// <summary>
    /// Manager contract for the "invente" rows.
    /// </summary>
    public interface ITankInventoryHeaderManager : IManager<invente, uint>
    {
    }
}
