using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des palettes
    /// </summary>
    public interface IHarvestFollowUpPaletteServices : IService
    {
        /// <summary>
        /// Interroge les palettes.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <returns>Les palettes.</returns>
        Task<IList<PaletteInfo>> GetAll(string annee, bool withInactive = false);

        /// <summary>
        /// Récupérer une palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">L'identifiant de la palette.</param>
        /// <param name="withActions">Retourner les actions ?.</param>
        /// <param name="withCriterion">Retourner les critères ?.</param>
        /// <param name="withWeighing">Retourner les pesées ?.</param>
        /// <param name="withWeighingHistory">Retourner les pesées d'origine ?.</param>
        Task<FullPaletteInfo?> GetPalette(string annee, string idt, bool withActions = false, bool withCriterion = false, bool withWeighing = false, bool withWeighingHistory = false);

        /// <summary>
        /// Créer une palette
        /// </summary>
        /// <param name="palette">La palette.</param>
        /// <returns>La palette</returns>
        Task<PaletteInfo> CreatePalette(PaletteHeaderInfo palette);

        /// <summary>
        /// Créer une palette complète.
        /// </summary>
        /// <param name="model">Les informations de création.</param>
        /// <returns>La palette créée.</returns>
        Task<PaletteInfo> CreateFullPalette(CreateFullPaletteModel model);

        /// <summary>
        /// Supprimer une palette.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="idt">L'identifiant de la palette.</param>
        Task DeletePalette(string annee, string idt);

        /// <summary>
        /// Supprimer des palettes.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="idents">Les identifiants des palettes à supprimer.</param>
        Task DeleteMultiPalette(string annee, string idents);

        /// <summary>
        /// Créer plusieurs palettes
        /// </summary>
        /// <param name="palettes">Les palettes.</param>
        /// <returns>Retourner les palettes créées.</returns>
        Task<IList<PaletteInfo>> CreateMultiplePalettes(IList<PaletteHeaderInfo> palettes);

        /// <summary>
        /// Mettre à jour une palette.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="idt">L'identifiant de la palette.</param>
        /// <param name="model">Les informations à mettre à jour.</param>
        /// <returns>La palette mise à jour.</returns>
        Task<PaletteInfo> UpdatePalette(string annee, string idt, UpdatePaletteModel model);

        /// <summary>
        /// Mettre à jour une palette complète.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">L'identifiant de la palette.</param>
        /// <param name="model">Les informations à mettre à jour.</param>
        Task UpdateFullPalette(string annee, string idt, CreateFullPaletteModel model);

        /// <summary>
        /// Mettre à jour plusieurs palettes.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="model">Les informations à mettre à jour.</param>
        Task UpdateMultiPalette(string annee, UpdateMultiPaletteModel model);

        /// <summary>
        /// Requête les palettes.
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les palettes correspondant au modèle.</returns>
        Task<IList<FullPaletteInfo>> FindPalettes(FindPalettesModel model);

        /// <summary>
        /// Modifier les informations de plusieurs palettes.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="model">Les informations à modifier.</param>
        Task BulkEditPalettes(string annee, BulkEditPalettesModel model);

        /// <summary>
        /// Transfert des palettes.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="model">Modèle de transfert.</param>
        Task TransferPalettes(string annee, PalettesTransferModel model);

        /// <summary>
        /// Valider la création d'une palette.
        /// </summary>
        /// <param name="model">Modèle de création</param>
        Task ValidateCreatePalette(CreateFullPaletteModel model);

        /// <summary>
        /// Valider la mise à jour d'une palette existante.
        /// </summary>
        /// <param name="annee">L'année</param>
        /// <param name="idt">L'identifiant de la palette</param>
        /// <param name="model">Modèle de mise à jour</param>
        Task ValidateUpdatePalette(string annee, string idt, CreateFullPaletteModel model);

        /// <summary>
        /// Valider la suppression d'une palette.
        /// </summary>
        /// <param name="annee">L'année</param>
        /// <param name="idt">L'identifiant de la palette</param>
        Task ValidateDeletePalette(string annee, string idt);

        /// <summary>
        /// Récupérer les actions sur une palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette.</param>
        /// <returns>Les actions de la palette.</returns>
        Task<IList<PaletteActionInfo>> GetPaletteActions(string annee, string idt);

        /// <summary>
        /// Récupérer une action sur la palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette.</param>
        /// <param name="actionIdt">L'action à récupérer.</param>
        /// <returns>L'action.</returns>
        Task<PaletteActionInfo?> GetPaletteSingleAction(string annee, string idt, string actionIdt);

        /// <summary>
        /// Créer une action pour un identifiant de palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette.</param>
        /// <param name="model">Modèle de création.</param>
        /// <returns>L'action créée.</returns>
        Task<PaletteActionInfo> CreateAction(string annee, string idt, CreateActionModel model);

        /// <summary>
        /// Créer une action pour plusieurs identifiants de palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="model">Modèle de création.</param>
        /// <returns>Les actions pour chaque palette.</returns>
        Task<IList<PaletteActionInfo>> CreateActionOnMultiplePalettes(string annee, CreateActionOnMultiplePalettesModel model);

        /// <summary>
        /// Créer une action sur plusieurs idt.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="model">Modèle de création.</param>
        /// <returns>Les actions pour chaque palette.</returns>
        Task<IList<PaletteActionInfo>> CreateActionsOnPalettes(string annee, CreateActionsOnPalettesModel model);

        /// <summary>
        /// Créer des critères à une palette (parcelle, nombre de caisses).
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette</param>
        /// <param name="model">Modèle de création.</param>
        Task CreatePaletteCriteria(string annee, string idt, CreatePaletteCriteriaModel model);

        /// <summary>
        /// Récupérer les critères d'une palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette.</param>
        /// <returns>Les critères.</returns>
        Task<IList<PaletteCriterionInfo>> GetPaletteCriteria(string annee, string idt);

        /// <summary>
        /// Créer une pesée pour la palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette.</param>
        /// <param name="model">Modèle de création.</param>
        /// <returns>Les informations de la pesée.</returns>
        Task<PaletteWeighingInfo> CreatePaletteWeighing(string annee, string idt, CreatePaletteWeighingModel model);

        /// <summary>
        /// Récupérer la pesée d'une palette.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">La palette</param>
        /// <returns>Les informations de la pesée.</returns>
        Task<PaletteWeighingInfo?> GetPaletteWeighing(string annee, string idt);

        /// <summary>
        /// Synchroniser les paletes depuis un système tiers.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="model">Modèle de création.</param>
        Task<IList<PaletteSyncResult>> SyncPalettes(string annee, SyncPalettesModel model);
    }
}
