using CalreRex.Info.Model.Articles;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Articles
{
    /// <summary>
    /// Units of measure and the conversions between them. Leaving source or destination null
    /// removes that filter.
    /// </summary>
    public interface IUnitServices : IService
    {
        /// <summary>
        /// Renvoie la liste de toutes les unités.
        /// </summary>
        /// <returns>Liste des unités.</returns>
        Task<IList<UnitInfo>> GetAll();

        /// <summary>
        /// Renvoie une unité par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant l'unité.</param>
        /// <returns>Unité.</returns>
        Task<UnitInfo> Get(string id);

        /// <summary>
        /// Renvoie les informations de conversion des unités avec les filtres fournis.
        /// </summary>
        /// <param name="source">Filtre sur l'unité source (facultatif).</param>
        /// <param name="destination">Filtre sur l'unité destination (facultatif).</param>
        /// <returns>List des informations de conversion d'une unité</returns>
        Task<IList<ConversionUnitInfo>> GetConversion(string source = null, string destination = null);
    }
}
