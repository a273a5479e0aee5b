using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Facturation;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.Contracts
{
    /// <summary>
    /// Gestion des contrats.
    /// </summary>
    public interface IContractServices : IService
    {
        /// <summary>
        /// Récupère la liste des contrats génériques pour une injection dans une campagne de facturation.
        /// </summary>
        /// <param name="annee">Année à afficher.</param>
        /// <returns>Liste des contrats génériques : bases de recalcul.</returns>
        Task<IList<ContractInfo>> GetAllBaseContrats(string annee);

        /// <summary>
        /// Récupère la liste des contrats instances pour une société et une campagne données.
        /// </summary>
        /// <param name="id">Identifiant de base de contrat.</param>
        /// <param name="societe">Identifiant de la société.</param>
        /// <param name="annee">Année à afficher.</param>
        /// <param name="tiersFac">facultatif - Tiers facturé.</param>
        /// <returns></returns>
        Task<IList<ContractInfo>> GetContratcsInstances(string id, string societe, string annee, bool tiersFac = false);

        /// <summary>
        /// Récupère la liste des contrats d'un livreur sur une campagne donnée (tray d'un économe livreur).
        /// </summary>
        /// <param name="tiers">Identifiant du tiers livreur.</param>
        /// <param name="societe">Identifiant de la société.</param>
        /// <param name="annee">Année à afficher.</param>
        /// <param name="tiersFac">True si le tiers est considéré comme un tiers facturé.</param>
        /// <returns></returns>
        Task<IList<ContractInfo>> GetHarvesterContrats(string tiers, string societe, string annee, bool tiersFac = false);

        /// <summary>
        /// Récupère un contrat sur une campagne donnée (tray d'un économe livreur).
        /// </summary>
        /// <param name="annee">Année de la campagne de livraison.</param>
        /// <param name="tier">Clé du livreur.</param>
        /// <param name="numct">Numéro du contrat.</param>
        /// <param name="indct">Indice du contrat.</param>
        /// <param name="soc">Clé de la société.</param>
        /// <param name="tiersFac">True si le tiers est considéré comme un tiers facturé.</param>
        /// <returns></returns>
        Task<ContractInfo> GetSingleHarvesterContract(string annee, string tier, string numct, string indct, string soc, bool tiersFac = false);

        /// <summary>
        /// Récupère la liste des contrats sur une campagne donnée en fonction des bases sélectionnées.
        /// </summary>
        /// <param name="model">Informations de base du contrats et annee de la campagne de livraison.</param>
        /// <returns></returns>
        Task<IList<ContractInfo>> GetHarvesterContractsFromBasesContract(FindContratsLivreurModel model);

        /// <summary>
        /// Récupère les détails des contrats sur une campagne donnée en fonction des bases sélectionnées.
        /// </summary>
        /// <param name="model">Informations de base du contrats et annee de la campagne de livraison.</param>
        /// <returns></returns>
        Task<IList<ContractInfo>> GetHarvesterContract(FindContratsLivreurDetailsModel model);

        /// <summary>
        /// Récupère une liste de contrats.
        /// </summary>
        /// <param name="filter">Options de filtres.</param>
        /// <returns></returns>
        Task<IList<ContractInfo>> GetAllHarvesterContracts(ContractFilter filter);

        /// <summary>
        /// Renvoie le document PDF d'un contrat.
        /// </summary>
        /// <param name="id">Clé de la ligne de détail pour la composition de clé du contrat.</param>
        /// <returns></returns>
        Task<IActionResult> GetPdfForNum(string id);

        /// <summary>
        /// Renvoie le document PDF d'un contrat.
        /// </summary>
        /// <param name="annee">Année de la campagne de livraison.</param>
        /// <param name="tiers">Clé du livreur.</param>
        /// <param name="numct">Numéro du contrat.</param>
        /// <param name="indct">Indice du contrat.</param>
        /// <param name="soc">Clé de la société.</param>
        /// <returns></returns>
        Task<IActionResult> GetPdf(string annee, string tiers, string numct, string indct, string soc);
    }
}
