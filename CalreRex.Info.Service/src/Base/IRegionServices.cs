using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Regions, read only.
    /// </summary>
    public interface IRegionServices : IService
    {
        /// <summary>
        /// Renvoie la liste des régions.
        /// </summary>
        /// <returns>Liste des régions.</returns>
        Task<IList<RegionInfo>> GetAll();

        /// <summary>
        /// Renvoie une region par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant la région.</param>
        /// <returns>Région.</returns>
        Task<RegionInfo> Get(string id);
    }
}
