using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des historiques d'action : actions entre deux éclairages dans la palette.
    /// </summary>
    public interface IActionHistoryServices : IService
    {
        /// <summary>
        /// Interrogation des actions enregistrées entre deux périodes.
        /// </summary>
        /// <param name="startDate">La date d'interrogation de démarrage de la période (inclus).</param>
        /// <param name="endDate">La date d'interrogation de fin de la période (inclus).</param>
        Task<IList<ActionHistoryInfo>> GetUserHistory(DateOnly? startDate, DateOnly? endDate);
    }
}
