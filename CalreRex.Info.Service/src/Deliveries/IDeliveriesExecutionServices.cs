using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Deliveries;
using Id.Service.Base;

namespace CalreRex.Info.Service.Deliveries
{
    /// <summary>
    /// Execution of deliveries, seen either from the harvester side or from the press side. Each
    /// side has a direct lookup by third party and year, and a search by filters. The two searches
    /// take different filter types.
    /// </summary>
    public interface IDeliveriesExecutionServices : IService
    {
        /// <summary>
        /// Renvoie les exécutions pour un livreur.
        /// </summary>
        /// <param name="id">Identifiant du tiers livreur.</param>
        /// <param name="annee">Clé de l'année.</param>
        /// <param name="detailCentre">True pour récupérer le détail par centre de l'exécution</param>
        /// <returns>Résultat de la recherche.</returns>
        Task<IList<ExecutionInfo>> GetHarvesterExecution(string id, string annee, bool detailCentre = false);

        /// <summary>
        /// Recherche des exécutions pour un livreur.
        /// </summary>
        /// <param name="filter">Filtres de recherche.</param>
        /// <returns>Liste des exécutions des livreurs selon les filtres de recherche.</returns>
        Task<IList<ExecutionInfo>> FindHarvesterExecution(HarvesterExecutionFilter filter);

        /// <summary>
        /// Renvoie les exécutions pour un pressoir.
        /// </summary>
        /// <param name="id">Identifiant du tiers pressoir.</param>
        /// <param name="annee">Clé de l'année.</param>
        /// <returns>Résultat de la recherche.</returns>
        Task<IList<ExecutionInfo>> GetPressExecution(string id, string annee);

        /// <summary>
        /// Recherche des exécutions pour un pressoir.
        /// </summary>
        /// <param name="filter">Filtres de recherche.</param>
        /// <returns>Liste des exécutions des pressoirs selon les filtres de recherche.</returns>
        Task<IList<ExecutionInfo>> FindPressExecution(ExecutionFilters filter);
    }
}
