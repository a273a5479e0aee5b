using CalreRex.Info.Model.HarvestFollowUp;
using Id.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Service de gestion des interfaces entre les palettes et le contrat - Vinitechnologie.
    /// </summary>
    public interface IHarvestFollowUpPaletteInterfacesServices : IService
    {
        /// <summary>
        /// Envoyer un ticket de transport Vinitéca sur la palette.
        /// </summary>
        /// <param name="year">L'année.</param>
        /// <param name="model">Les informations du ticket de transport.</param>
        Task SendVinitecaTransportTicket(string year, SendVinitecaTransportTicketModel model);

        /// <summary>
        /// Envoyer les tickets de réception Apports sur la palette.
        /// </summary>
        /// <param name="year">L'année.</param>
        /// <param name="model">Les informations des tickets de réception.</param>
        Task SendP2wIntakeTickets(string year, SendP2wIntakeTicketModel model);

        /// <summary>
        /// Envoyer l'avancement Apports sur la palette.
        /// </summary>
        /// <param name="year">L'année.</param>
        /// <param name="model">Les informations de l'avancement.</param>
        Task SendP2wAdvancements(string year, SendP2wAdvancementModel model);
    }
}
