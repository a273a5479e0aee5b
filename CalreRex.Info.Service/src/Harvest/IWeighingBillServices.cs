using CalreRex.Info.Model.Harvest;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Service de gestion des bilans de peser
    /// </summary>
    public interface IWeighingBillServices : Id.Service.Base.IService
    {
        /// <summary>
        /// Interroge les informations des bilans.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <returns>Les bilans de peser.</returns>
        Task<IList<WeighingBillDocumentAbstractInfo>> GetDocumentInformations(string annee, string? centre = null);

        /// <summary>
        /// Interroge les informations d'un bilan.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="numero">Numéro visé.</param>
        /// <returns>Le bilan de peser.</returns>
        Task<WeighingBillDocumentAbstractInfo?> GetDocumentInformations(string annee, string centre, string numero);

        /// <summary>
        /// Requête les bilans
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les bilans de peser.</returns>
        Task<IList<WeighingBillDocumentAbstractInfo>> FindDocuments(FindDocumentsModel model);

        /// <summary>
        /// Récupère un bilan pesé au format PDF.
        /// </summary>
        /// <param name="annee">Année du bilan</param>
        /// <param name="centre">Centre visé</param>
        /// <param name="numero">Numéro du bilan</param>
        Task<IActionResult> GetDocument(string annee, string centre, string numero);

        /// <summary>
        /// Interroge les bilans.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="details">Optionnel. Indique si on souhaite récupérer les détails du bilan.</param>
        /// <param name="historique">Optionnel. Indique si on souhaite récupérer l'historique du bilan.</param>
        /// <returns>Les bilans de peser.</returns>
        Task<IList<WeighingBillInfo>> GetBills(string annee, string? centre = null, bool details = false, bool historique = false);

        /// <summary>
        /// Requête les bilans
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les bilans de peser.</returns>
        Task<IList<WeighingBillInfo>> FindBills(FindBillsModel model);

        /// <summary>
        /// Interroge un bilan.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="numero">Numéro visé.</param>
        /// <param name="details">Optionnel. Indique si on souhaite récupérer les détails du bilan.</param>
        /// <param name="historique">Optionnel. Indique si on souhaite récupérer l'historique du bilan.</param>
        /// <returns>Le bilan de peser.</returns>
        Task<WeighingBillInfo?> GetBill(string annee, string centre, string numero, bool details = false, bool historique = false);
    }
}
