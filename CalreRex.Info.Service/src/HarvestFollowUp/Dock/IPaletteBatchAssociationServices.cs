using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.HarvestFollowUp.Dock
{
    /// <summary>
    /// Service de gestion des associations de palettes à la ligne de quai.
    /// </summary>
    public interface IPaletteBatchAssociationServices : IService
    {
        /// <summary>
        /// Récupère le statut des lignes de quai.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="paletteId">Info sur identifiant palette visée.</param>
        /// <param name="lot">Info sur lot visé.</param>
        /// <returns>Le(s) statut(s) de(s) ligne(s).</returns>
        Task<IList<DockLineStatusInfo>> GetStatuses(string annee, string centre, string? paletteId = null, string? lot = null);

        /// <summary>
        /// Ajoute des associations de palettes à des lots.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="model">Informations d'associations.</param>
        Task AddAssociations(string annee, string centre, AddAssociationModel model);

        /// <summary>
        /// Interroge les associations palettes - lots.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="paletteId">Filtre éventuel sur l'identifiant de la palette.</param>
        /// <returns>Les associations.</returns>
        Task<IList<PaletteBatchAssociationInfo>> GetAll(string annee, string centre, string? paletteId = null);

        /// <summary>
        /// Supprime toutes les associations d'une palette.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="idtPalette">Palette visée.</param>
        Task RemoveAssociations(string annee, string idtPalette);

        /// <summary>
        /// Supprime une association d'une palette à un lot.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="numeroLot">Lot visée.</param>
        /// <param name="idtPalette">Palette visée.</param>
        Task RemoveAssociations(string annee, string centre, string numeroLot, string idtPalette);

        /// <summary>
        /// Transfère un lot sur le lot d'association d'une palette.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="lotSource">Lot d'association de la palette.</param>
        /// <param name="model">Informations de destination.</param>
        Task Transfer(string annee, string centre, string lotSource, TransferModel model);

        /// <summary>
        /// Retourne au format PDF le document "Batch" de la palette.
        /// </summary>
        /// <param name="annee">Année.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="lot">Lot recherché.</param>
        /// <returns>Le document Batch.</returns>
        Task<IActionResult> GetDocumentBatch(string annee, string centre, string lot);
    }
}
