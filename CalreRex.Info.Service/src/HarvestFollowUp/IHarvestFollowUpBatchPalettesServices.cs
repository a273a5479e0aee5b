using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des palettes mises en lot.
    /// </summary>
    public interface IHarvestFollowUpBatchPalettesServices : IService
    {
        /// <summary>
        /// Créer un lot de palettes.
        /// </summary>
        /// <param name="model">Modèle de créaton</param>
        /// <returns>Le lot de palettes créé.</returns>
        Task<BatchPalettesInfo> CreatePalettesBatch(CreatePalettesBatchModel model);

        /// <summary>
        /// Ajouter une palette à un lot de palettes.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="idtBatch">Le lot de palettes.</param>
        /// <param name="idtPalette">La palette à ajouter au lot.</param>
        Task AddPaletteToBatch(string annee, string idtBatch, string idtPalette);

        /// <summary>
        /// Supprime une palette d'un lot de palettes.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="idtBatch">Le lot de palettes.</param>
        /// <param name="idtPalette">La palette à supprimer du lot.</param>
        Task RemovePaletteFromBatch(string annee, string idtBatch, string idtPalette);

        /// <summary>
        /// Supprime un lot de palette.
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="idt">Le lot de palettes à supprimer.</param>
        /// <param name="removePalettes">Indique si on souhaite supprimer les associations aux palette (<c>true</c>), 
        /// ou laisser en l'état (<c>false</c>).</param>
        Task DeleteBatch(string annee, string idt, bool removePalettes = false);

        /// <summary>
        /// Interrogation des lots de palettes.
        /// </summary>.
        /// <param name="annee">La cliente.</param>
        /// <returns>Les lots de palettes.</returns>
        Task<IList<BatchPalettesInfo>> GetAll(string annee);

        /// <summary>
        /// Interrogation d'un lot de palettes.
        /// </summary>.
        ///  <param name="annee">La cliente.</param>
        /// <param name="idt">Le lot de palettes à récupérer.</param>
        /// <param name="withPalettes">Indique si on souhaite récupérer les palettes associées  (<c>true</c>), ou uniquement le lot sans les palettes (<c>false</c>).</param>
        /// <param name="withPalettesDetails">Indique si on souhaite récupérer les détails des palettes (<c>true</c>), ou uniquement l'identifiant (<c>false</c>).</param>
        /// <returns>Le lot de palettes.</returns>
        Task<BatchPalettesInfo> GetBatch(string annee, string idt, bool withPalettes = false, bool withPalettesDetails = false);

        /// <summary>
        /// Interrogation des lots de palettes.
        /// </summary>
        /// <returns>Les lots de palettes.</returns>
        Task<IList<BatchPalettesInfo>> FindPalettes(BatchFindPalettesModel model);
    }
}
