using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.Declarative
{
    /// <summary>
    /// Gestion de la DAU des livreurs.
    /// </summary>
    public interface IHarvestDeclarationServices : IService
    {
        /// <summary>
        /// Récupère la liste des années pour laquelle le PDF de la DAU de l'utilisateur en cours existent.
        /// </summary>
        /// <param name="livreur">Identifiant du livreur. Si non spécifié, renvoie la liste des campagnes de l'utilisateur connecté.</param>
        /// <returns>Liste des campagnes ayant une DAU disponible.</returns>
        Task<IList<string>> GetPdfYears(string livreur);

        /// <summary>
        /// Génère la DAU du livreur actuellement connecté.
        /// </summary>
        /// <param name="livreur">Identifiant du livreur. Si non spécifié, reprend l'identifiant du livreur de l'utilisateur connecté.</param>
        /// <param name="annee">Année de la campagne.</param>
        /// <returns>Document PDF.</returns>
        Task<IActionResult> GetPdf(string livreur, string annee);
    }
}
