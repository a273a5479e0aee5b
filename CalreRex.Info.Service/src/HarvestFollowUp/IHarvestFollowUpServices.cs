using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de suivi de la cueillette
    /// </summary>
    public interface IHarvestFollowUpServices : IService
    {
        /// <summary>
        /// Interroge l'avancement de cueillette Vinitéca.
        /// </summary>
        /// <param name="idt">La palette.</param>
        /// <returns>L'avancement de cueillette.</returns>
        Task<AdvancementInfo?> GetAdvancement(string idt);

        /// <summary>
        /// Ajoute un avancement de cueillette.
        /// </summary>
        /// <param name="avancement">L'avancement de cueillette à ajouter.</param>
        /// <returns>L'avancement de cueillette inséré.</returns>
        Task<AdvancementInfo> AddAdvancement(AdvancementHeaderInfo avancement);

        /// <summary>
        /// Met à jour un avancement de cueillette.
        /// </summary>
        /// <param name="idt">Identifiant de la palette à mettre à jour.</param>
        /// <param name="model">Modèle de mise à jour.</param>
        /// <returns>L'avancement de cueillette mis à jour.</returns>
        Task<AdvancementInfo> UpdateAdvancement(string idt, UpdateAdvancementModel model);

        /// <summary>
        /// Désactive un avancement de cueillette.
        /// </summary>
        /// <param name="idt">Identifiant de la palette à désactiver.</param>
        Task DisableAdvancement(string idt);

        /// <summary>
        /// Synchronise les avancements de cueillette.
        /// </summary>
        /// <param name="model">Modèle de synchronisation.</param>
        Task SyncAdvancement(SyncAdvancementModel model);

        /// <summary>
        /// Interroge la palette pour obtenir l'avancement de cueillette Vinitéca en pourcentage.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">L'identifiant de la palette.</param>
        /// <returns>Le pourcentage d'avancement Vinitéca</returns>
        Task<double> GetVinitecaAdvancement(string annee, string idt);

        /// <summary>
        /// Interroge les palettes pour obtenir l'avancement de cueillette Vinitéca en pourcentage.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">L'identifiant de la palette (optionnel).</param>
        /// <returns>Les pourcentages d'avancement Vinitéca</returns>
        Task<IList<AdvancementInfo>> GetAllVinitecaAdvancements(string annee, string? idt = null);

        /// <summary>
        /// Interroge la palette pour obtenir l'avancement de cueillette Apports en pourcentage.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="livreur">Le livreur.</param>
        /// <param name="idt">L'identifiant de la palette.</param>
        /// <returns>Le pourcentage d'avancement Apports</returns>
        Task<double> GetApportsAdvancement(string annee, string livreur, string idt);

        /// <summary>
        /// Interroge les palettes pour obtenir l'avancement de cueillette Apports en pourcentage.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="livreur">Le livreur (optionnel).</param>
        /// <param name="idt">L'identifiant de la palette (optionnel).</param>
        /// <returns>Les pourcentages d'avancement Apports</returns>
        Task<IList<AdvancementInfo>> GetAllApportsAdvancement(string annee, string? livreur = null, string? idt = null);

        /// <summary>
        /// Définit le statut d'une cueillette. 
        /// </summary>
        /// <param name="status">Le statut.</param>
        /// <returns>Le statut après modification.</returns>
        Task<ParcelStatusInfo?> SetParcelStatus(ParcelStatusHeaderInfo? status);

        /// <summary>
        /// Interroge les palettes pour obtenir les statuts de cueillette pour l'inetrface Vinitéca.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="idt">L'identifiant de la palette (optionnel).</param>
        /// <returns>Les informations sur les palettes.</returns>
        Task<IList<ParcelStatusInfo>> GetAllVinitecaStatuses(string annee, string? idt = null);

        /// <summary>
        /// Interroge les palettes pour obtenir les statuts de cueillette pour l'inetrface Apports.
        /// </summary>
        /// <param name="annee">L'année.</param>
        /// <param name="livreur">Le livreur (optionnel).</param>
        /// <param name="idt">L'identifiant de la palette (optionnel).</param>
        /// <returns>Les informations sur les palettes.</returns>
        Task<IList<ParcelStatusInfo>> GetAllApportsStatuses(string annee, string? livreur = null, string? idt = null);
    }
}
