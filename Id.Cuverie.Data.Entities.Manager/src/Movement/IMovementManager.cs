/*
 * Manager contract for mvtent movement headers. It adds a ShippingPlan query bounded by two date
 * strings and an id, plus a factory that builds an IMovementLoader bound to an IDalCuverie handle.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public interface IMovementManager : IManager<mvtent, uint>
    {
        /// <summary>
        /// The last two string filters are optional and default to null.
        /// </summary>
        Task<IList<ShippingPlan>> GetAllPlanDetails(ILanteNiaDal dal, string dateDebut, string dateFin, string id, string? codeCiterne = null, string? transporteur = null);


        /// <summary>
        /// Create movement loader
        /// </summary>
        /// <param name="dal">SQL connection handler</param>
        IMovementLoader CreateMovementLoader(IDalCuverie dal);

    }
}
