using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp.Dock
{
    /// <summary>
    /// Service de gestion des notations de qualité
    /// </summary>
    public interface IQualityNotationServices : IService
    {
        /// <summary>
        /// Interroge une note de qualité.
        /// </summary>
        /// <param name="id">Identifiant de la note.</param>
        /// <returns>La note de qualité.</returns>
        Task<QualityNotationInfo> Get(string id);

        /// <summary>
        /// Interroge les notes de qualité.
        /// </summary>
        /// <returns>Les notes de qualité.</returns>
        Task<IList<QualityNotationInfo>> GetAll();

        /// <summary>
        /// Crée une note de qualité.
        /// </summary>
        /// <param name="note">Informations de la note de qualité.</param>
        /// <returns>La note créée.</returns>
        Task<QualityNotationInfo> Create(QualityNotationInfo note);

        /// <summary>
        /// Met à jour une note de qualité.
        /// </summary>
        /// <param name="id">Identifiant de la note.</param>
        /// <param name="note">Informations de la note de qualité.</param>
        Task Update(string id, QualityNotationInfo note);

        /// <summary>
        /// Supprime une note de qualité.
        /// </summary>
        /// <param name="id">Identifiant de la note.</param>
        Task Delete(string id);

        /// <summary>
        /// Calcule une note à partir d'informations sur une palette
        /// </summary>
        /// <param name="annee">La cliente.</param>
        /// <param name="paletteId">La palette.</param>
        /// <returns>Une grille d'évaluation.</returns>
        Task<GridEvaluationInfo> ComputeNote(string annee, string paletteId);

        /// <summary>
        /// Calcule une note à partir d'informations sur une palette
        /// </summary>
        /// <param name="centre">Le centre visé.</param>
        /// <param name="palette">La palette.</param>
        /// <returns>Une grille d'évaluation.</returns>
        Task<GridEvaluationInfo> ComputeNote(string centre, FullPaletteInfo palette);
    }
}
