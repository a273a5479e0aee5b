using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des Centres.
    /// </summary>
    public interface ICenterServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les centres.
        /// </summary>
        /// <returns>Liste des centres.</returns>
        Task<IList<CenterInfo>> GetAll();

        /// <summary>
        /// Renvoie le détail d'un centre.
        /// </summary>
        /// <param name="id">Identifiant du centre.</param>
        /// <returns>Informations détaillées du centre.</returns>
        Task<CenterInfo> Get(string id);

        /// <summary>
        /// Recherche des centres selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des centres correspondant aux filtres.</returns>
        Task<IList<CenterInfo>> FindCenters(FindCentersModel model);

        /// <summary>
        /// Récupère la liste des lignes de quai d'un centre.
        /// </summary>
        /// <param name="id">Identifiant informatique du centre.</param>
        /// <returns>Liste des lignes de quai du centre.</returns>
        Task<IList<DockLineInfo>> GetDockLines(string id);

        /// <summary>
        /// Récupère la liste des systèmes de pèse de centre.
        /// </summary>
        /// <param name="id">Identifiant informatique du centre.</param>
        /// <returns>Liste des systèmes de pèse du centre.</returns>
        Task<IList<WeighingMachineInfo>> GetWeighingMachines(string id);
    }
}
