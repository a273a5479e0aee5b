using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion de l'état de la palette.
    /// </summary>
    public interface IHarvestFollowUpPaletteReportServices : IService
    {
        /// <summary>
        /// Récupérer le rapport de palette pour une date en fonction de l'utilisateur en cours.
        /// </summary>
        /// <param name="year">L'année</param>
        /// <param name="breaks">La liste des secteurs - cépages sélectionnés par l'utilisateur.</param>
        /// <param name="date">La date de la situation.</param>
        /// <param name="restrictUserTeams"><c>true</c> si les palettes considérées doivent être filtrées sur les équipes de l'utilisateur.</param>
        Task<IList<PaletteReportInfo>> GetReport(string year, IList<string> breaks, DateOnly? date = null, bool restrictUserTeams = false);
    }
}
