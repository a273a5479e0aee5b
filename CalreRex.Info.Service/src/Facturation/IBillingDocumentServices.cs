using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Facturation;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.Facturation
{
    /// <summary>
    /// Gestion des documents de facturation tiers.
    /// </summary>
    public interface IBillingDocumentServices : IService
    {
        /// <summary>
        /// Récupère la liste des documents de facturation tiers pour une année et un tiers donnés.
        /// </summary>
        /// <param name="annee">Année de la campagne de facturation.</param>
        /// <param name="tiersFac">Clé du tiers facturé.</param>
        /// <param name="modele">Facultatif - modèle de document de facturation.</param>
        /// <param name="societe">Facultatif - Société facturante.</param>
        /// <returns>Liste des documents de facturation.</returns>
        Task<IList<BillingDocumentInfo>> GetThirdInvoices(string annee, string tiersFac, string modele = null, string societe = null);

        /// <summary>
        /// Recherche une liste de documents de facturations.
        /// </summary>
        /// <param name="model">Critères de recherche.</param>
        /// <returns>Liste des documents de facturations.</returns>
        Task<IList<BillingDocumentInfo>> GetAllThirdInvoices(FindThirdInvoicesModel model);

        /// <summary>
        /// Récupère le PDF de la facture pour un identifiant de document donné.
        /// </summary>
        /// <param name="idtDoc">Identifiant de la facture.</param>
        /// <returns>Document de la facture.</returns>
        Task<IActionResult> GetPdf(string idtDoc);

        /// <summary>
        /// Récupère la facture pour un identifiant de document donné.
        /// </summary>
        /// <param name="idt">Identifiant de la facture.</param>
        /// <returns>Document de la facture.</returns>
        Task<BillingDocumentInfo> Get(string idt);
    }
}
