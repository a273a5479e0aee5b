using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    /// <summary>
    /// Contrat applicatif pour les cuves de stock a inventorier ("inventd").
    /// </summary>
    public interface ITankInventoryDetailManager : IManager<inventd, uint>
    {
        /// <summary>
        /// Volume is looked up by tank, type and inventory code together; the result is a
        /// non-nullable decimal.
        /// </summary>
        Task<decimal> GetVolume(ILanteNiaDal dal, string wineTank, string type, string inventoryCode);
    }
}
