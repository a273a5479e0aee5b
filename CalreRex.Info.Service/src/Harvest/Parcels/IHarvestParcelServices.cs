using CalreRex.Info.Model.Harvest.Parcels;
using Id.Service.Base;

namespace CalreRex.Info.Service.Harvest.Parcels
{
    /// <summary>
    /// Interface pour la gestion des parcelles de cueillette.
    /// </summary>
    public interface IHarvestParcelServices : IService
    {
        /// <summary>
        /// Récupération des informations sur plusieurs parcelles.
        /// </summary>
        /// <param name="year">Millésime à considérer.</param>
        /// <param name="withGeometry">Indique si on souhaite obtenir la géométrie des parcelles (par défaut <c>false</c>).</param>
        Task<IList<HarvestParcelInfo>> GetParcels(string? year = null, bool withGeometry = false);

        /// <summary>
        /// Récupération des informations sur une parcelle.
        /// </summary>
        /// <param name="id">Référence de la parcelle.</param>
        /// <param name="year">Millésime à considérer.</param>
        /// <param name="withGeometry">Indique si on souhaite obtenir la géométrie des parcelles (par défaut <c>false</c>).</param>
        Task<HarvestParcelInfo?> GetParcel(string id, string? year = null, bool withGeometry = false);

        /// <summary>
        /// Interroge les parcelles.
        /// </summary>
        /// <param name="model">Modèle des filtres de la requête.</param>
        /// <param name="withGeometry">Indique si on souhaite obtenir la géométrie des parcelles.</param>
        /// <returns>Parcelles filtrés.</returns>
        Task<IList<HarvestParcelInfo>> FindParcels(FindParcelsModel model, bool withGeometry = false);

        /// <summary>
        /// Récupération des géométries distinctes des parcelles.
        /// </summary>
        /// <param name="year">Millésime à considérer.</param>
        Task<IList<ParcelGeometryInfo>> GetParcelGeometry(string? year = null);
    }
}
